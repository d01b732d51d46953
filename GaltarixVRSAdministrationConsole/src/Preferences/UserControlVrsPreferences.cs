/*
 * Builds the preferences section around one auto-sized button, whose click is passed on through
 * the public updateNow delegate to whatever the host has assigned. InstallType and KCInstalled are
 * only stored, and LoadSettings and SaveSettings do nothing.
 */
using System;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.Preferences
{
    public delegate void UpdateNow();

    /// <summary>
    /// The preferences section: its "Update now" button raises updateNow, which AdminDialog
    /// answers by downloading the shared profiles and training data.
    /// </summary>
    public class UserControlVrsPreferences : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// A plain public delegate field, not an event, so assigning it replaces any earlier
        /// handler instead of adding one.
        /// </summary>
        public UpdateNow updateNow;
        private Button buttonUpdateNow = new Button();

        public UserControlVrsPreferences()
        {
            buttonUpdateNow.Text = Galtarix.VRS.Administration.Console.Properties.Resources.ButtonUpdateNow_Text;
            buttonUpdateNow.Location = new System.Drawing.Point(8, 8);
            buttonUpdateNow.AutoSize = true;
            buttonUpdateNow.Click += new EventHandler(buttonUpdateNow_Click);
            this.Controls.Add(buttonUpdateNow);
        }

        public InstallationType InstallType { get; set; }

        public bool KCInstalled { get; set; }

        private void buttonUpdateNow_Click(object sender, EventArgs e)
        {
            // The field stays null until the host assigns it, so a click before that would
            // otherwise throw.
            if (updateNow != null)
            {
                updateNow();
            }
        }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }
    }
}
