// Stand-in for the DevExpress WinForms library (part: DevExpress.XtraEditors).
// Thin subclasses of the matching WinForms controls with the members the console uses.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit m_Properties;
        private SuperToolTip m_SuperTip;
        private ToolTipController m_ToolTipController;

        public TextEdit()
        {
            m_Properties = new RepositoryItemTextEdit(this);
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemTextEdit Properties
        {
            get { return m_Properties; }
        }

        public SuperToolTip SuperTip
        {
            get { return m_SuperTip; }
            set
            {
                m_SuperTip = value;
                ToolTipController.Bind(this, m_ToolTipController, m_ToolTipController, value);
            }
        }

        public ToolTipController ToolTipController
        {
            get { return m_ToolTipController; }
            set
            {
                ToolTipController.Bind(this, m_ToolTipController, value, m_SuperTip);
                m_ToolTipController = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null)
            {
                EditValueChanged(this, e);
            }
        }
    }

    public class SimpleButton : Button
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();
        private SuperToolTip m_SuperTip;
        private ToolTipController m_ToolTipController;

        /// <summary>
        /// Kept only: in this stub the button keeps its own Font and ForeColor, while DevExpress
        /// paints a SimpleButton with these appearance settings.
        /// </summary>
        public AppearanceObject Appearance
        {
            get { return m_Appearance; }
        }

        public SuperToolTip SuperTip
        {
            get { return m_SuperTip; }
            set
            {
                m_SuperTip = value;
                ToolTipController.Bind(this, m_ToolTipController, m_ToolTipController, value);
            }
        }

        public ToolTipController ToolTipController
        {
            get { return m_ToolTipController; }
            set
            {
                ToolTipController.Bind(this, m_ToolTipController, value, m_SuperTip);
                m_ToolTipController = value;
            }
        }
    }

    public class LabelControl : Label
    {
        private readonly AppearanceObject m_Appearance = new AppearanceObject();

        /// <summary>
        /// Kept only: in this stub the label keeps its own Font and ForeColor, while DevExpress
        /// draws a LabelControl with these appearance settings.
        /// </summary>
        public AppearanceObject Appearance
        {
            get { return m_Appearance; }
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles m_BorderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return m_BorderStyle; }
            set
            {
                m_BorderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// A text editor's settings, kept on the editor's TextBox.
    /// </summary>
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private readonly TextBox m_Owner;

        internal RepositoryItemTextEdit(TextBox owner)
        {
            m_Owner = owner;
        }

        public int MaxLength
        {
            get { return m_Owner.MaxLength; }
            set { m_Owner.MaxLength = value; }
        }

        public bool ReadOnly
        {
            get { return m_Owner.ReadOnly; }
            set { m_Owner.ReadOnly = value; }
        }

        public CharacterCasing CharacterCasing
        {
            get { return m_Owner.CharacterCasing; }
            set { m_Owner.CharacterCasing = value; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
