using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.ScannerConfiguration
{
    public delegate void CloseDialog();
    public delegate void ShowHelp(string childWindow);

    /// <summary>
    /// The scanner configuration section: the scanners are the settings files in the product's
    /// "Scanner Settings" folder; configuring one makes it the default scanner.
    /// </summary>
    public class UserControlScannerConfiguration : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>ConfigureScanner's result when the scanner has no settings file.</summary>
        public const int ERROR_SCANNER_NOT_FOUND = -2;

        public CloseDialog closeDialog;
        public ShowHelp showHelp;
        private ListBox listScanners = new ListBox();

        public UserControlScannerConfiguration()
        {
            listScanners.Dock = DockStyle.Fill;
            this.Controls.Add(listScanners);
        }

        public bool RunFromCapture { get; set; }

        public StartupSource StartupSource { get; set; }

        /// <summary>Set when the default scanner changes; AdminDialog clears it.</summary>
        public bool NewDefaultScanner { get; set; }

        public static string ScannerSettingsFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galtarix", "Vrs", "Scanner Settings"); }
        }

        public void LoadScannerInformation()
        {
            RefreshScannerList();
        }

        /// <summary>
        /// Lists the scanners of the settings files and selects the default scanner.
        /// </summary>
        public void RefreshScannerList()
        {
            listScanners.Items.Clear();
            if (Directory.Exists(ScannerSettingsFolder))
            {
                foreach (string file in Directory.GetFiles(ScannerSettingsFolder, "*.xml"))
                {
                    listScanners.Items.Add(Path.GetFileNameWithoutExtension(file).Replace('%', '/'));
                }
            }
            listScanners.SelectedItem = Utilities.GetScannerID();
        }

        /// <summary>
        /// Makes the scanner the default one. Returns 0, or ERROR_SCANNER_NOT_FOUND when the
        /// scanner has no settings file.
        /// </summary>
        public int ConfigureScanner(string scannerName)
        {
            if (String.IsNullOrEmpty(scannerName)
                || !File.Exists(Path.Combine(ScannerSettingsFolder, AdminConsoleUtils.ScannerNameToFileName(scannerName) + ".xml")))
            {
                return ERROR_SCANNER_NOT_FOUND;
            }
            if (scannerName != Utilities.GetScannerID())
            {
                Utilities.SetScannerID(scannerName);
                NewDefaultScanner = true;
            }
            return 0;
        }

        /// <summary>
        /// Configures the selected scanner, then closes the dialog.
        /// </summary>
        public void ConfigureScanner()
        {
            if (listScanners.SelectedItem != null)
            {
                ConfigureScanner((string)listScanners.SelectedItem);
            }
            if (closeDialog != null)
            {
                closeDialog();
            }
        }

        public void SaveSettings()
        {
        }
    }
}
