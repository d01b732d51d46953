/*
 * Lists the file names in the default scanner's profiles folder, which is the c_BinProfiles folder
 * under the installation directory joined with the scanner's file name. DownloadProfiles copies
 * the scanner's shared profiles in from the repository proxy and then refreshes the list.
 * Initialize must run first, because it stores the callback that DownloadProfiles raises. The
 * scanner and the folder are read again from the store on every access, so a change of default
 * scanner shows at the next refresh.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.ProfileManager
{
    /// <summary>
    /// The profiles section: the default scanner's profiles in the installation's bin\Profiles.
    /// </summary>
    public class UserControlProfileManager : DevExpress.XtraEditors.XtraUserControl
    {
        private Utilities.SettingsUpdateDelegate m_SettingsUpdateMethod;
        private ListBox listProfiles = new ListBox();

        public UserControlProfileManager()
        {
            listProfiles.Dock = DockStyle.Fill;
            this.Controls.Add(listProfiles);
        }

        public string CurrentDefaultScanner
        {
            get { return Utilities.GetScannerID(); }
        }

        private string ProfilesFolder
        {
            get { return Path.Combine(Utilities.InstallationDirectory, AdminConsoleUtils.c_BinProfiles, AdminConsoleUtils.ScannerNameToFileName(CurrentDefaultScanner)); }
        }

        public void Initialize(CONDORCENTRALLib.ICondorAll condorSettings, Utilities.SettingsUpdateDelegate settingsUpdateMethod, InstallationType installType, bool disablePublish)
        {
            m_SettingsUpdateMethod = settingsUpdateMethod;
            ShowProfiles();
        }

        private void ShowProfiles()
        {
            listProfiles.Items.Clear();
            // With no default scanner the list stays empty rather than listing the profiles root.
            // A missing folder also leaves it empty.
            if (!String.IsNullOrEmpty(CurrentDefaultScanner) && Directory.Exists(ProfilesFolder))
            {
                foreach (string file in Directory.GetFiles(ProfilesFolder))
                {
                    listProfiles.Items.Add(Path.GetFileName(file));
                }
            }
        }

        /// <summary>
        /// Copies the default scanner's shared profiles into its profiles folder and tells the
        /// host when any came.
        /// </summary>
        public void DownloadProfiles()
        {
            string scanner = AdminConsoleUtils.ScannerNameToFileName(CurrentDefaultScanner);
            // GetInstance gives null until CreateInstance has run, and Download throws until
            // Initialize has run, so the host must set up the proxy before this call.
            int count = VRSRepositoryServiceProxy.GetInstance().Download(Path.Combine("Profiles", scanner), ProfilesFolder);
            ShowProfiles();
            // The host is told only when at least one file was copied: a count of 3 raises the
            // callback, and 0 does not.
            if (count > 0 && m_SettingsUpdateMethod != null)
            {
                m_SettingsUpdateMethod();
            }
        }

        public void Terminate()
        {
            listProfiles.Items.Clear();
        }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }
    }
}
