// Stand-in for the DevExpress WinForms library (part: DevExpress.Utils, DevExpress.LookAndFeel, DevExpress.Skins).
// Super tips show as plain tooltip text through a System.Windows.Forms.ToolTip; appearance settings are kept,
// and the look and feel keeps the skin name only: nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipType
    {
        SuperTip
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        private readonly List<ToolTipItem> m_Items = new List<ToolTipItem>();

        public List<ToolTipItem> Items
        {
            get { return m_Items; }
        }

        internal string GetText()
        {
            List<string> lines = new List<string>();
            foreach (ToolTipItem item in m_Items)
            {
                if (!String.IsNullOrEmpty(item.Text))
                {
                    lines.Add(item.Text);
                }
            }
            return String.Join(Environment.NewLine, lines.ToArray());
        }
    }

    public class ToolTipController : Component
    {
        private static ToolTipController s_Default;
        private readonly ToolTip m_ToolTip = new ToolTip();

        private ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Kept but never read here: in DevExpress, Rounded gives the tip rounded corners and
        /// ToolTipType picks the kind of tip shown, while this stub shows every tip as plain
        /// ToolTip text.
        /// </summary>
        public bool Rounded { get; set; }

        public ToolTipType ToolTipType { get; set; }

        /// <summary>
        /// Shows the super tips of controls that name no controller of their own.
        /// </summary>
        internal static ToolTipController Default
        {
            get
            {
                if (s_Default == null)
                {
                    s_Default = new ToolTipController();
                }
                return s_Default;
            }
        }

        /// <summary>
        /// Moves the control's tip from its old controller (or the default one) to its new one.
        /// </summary>
        internal static void Bind(Control control, ToolTipController oldController, ToolTipController newController, SuperToolTip tip)
        {
            (oldController ?? Default).m_ToolTip.SetToolTip(control, null);
            (newController ?? Default).m_ToolTip.SetToolTip(control, tip == null ? null : tip.GetText());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions m_Options = new AppearanceOptions();
        private readonly TextOptions m_TextOptions = new TextOptions();

        /// <summary>
        /// In this stub, setting Font or ForeColor leaves Options.UseFont and Options.UseForeColor
        /// as they are; in DevExpress, assigning either one turns the matching option on.
        /// </summary>
        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public AppearanceOptions Options
        {
            get { return m_Options; }
        }

        public TextOptions TextOptions
        {
            get { return m_TextOptions; }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel s_Default = new UserLookAndFeel();

        public static UserLookAndFeel Default
        {
            get { return s_Default; }
        }

        public string SkinName { get; private set; }

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// The application's default look and feel.
        /// </summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }
    }
}
