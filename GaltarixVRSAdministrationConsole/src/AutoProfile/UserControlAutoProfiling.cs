/*
 * Lists the files in a scanner's training-data folder under the installation directory, and can
 * fetch that folder's contents from the repository service. The list reloads whenever the control
 * becomes visible, using the scanner ID from Utilities.GetScannerID, and again after each
 * download. LoadSettings and SaveSettings do nothing here.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.AutoProfile
{
    /// <summary>
    /// The auto profiling section: the default scanner's training data in the installation's
    /// bin\TrainingData.
    /// </summary>
    public class UserControlAutoProfiling : DevExpress.XtraEditors.XtraUserControl
    {
        private const string c_BinTrainingData = @"bin\TrainingData";
        private ListBox listTrainingData = new ListBox();

        public UserControlAutoProfiling()
        {
            listTrainingData.Dock = DockStyle.Fill;
            this.Controls.Add(listTrainingData);
            this.VisibleChanged += new EventHandler(UserControlAutoProfiling_VisibleChanged);
        }

        /// <summary>
        /// The folder is InstallationDirectory\bin\TrainingData\ followed by the scanner name
        /// passed through ScannerNameToFileName.
        /// </summary>
        private static string TrainingDataFolder(string scanner)
        {
            return Path.Combine(Utilities.InstallationDirectory, c_BinTrainingData, AdminConsoleUtils.ScannerNameToFileName(scanner));
        }

        private void ShowTrainingData(string scanner)
        {
            listTrainingData.Items.Clear();
            // An empty scanner ID or a missing folder leaves the list empty instead of letting
            // GetFiles throw.
            if (!String.IsNullOrEmpty(scanner) && Directory.Exists(TrainingDataFolder(scanner)))
            {
                foreach (string file in Directory.GetFiles(TrainingDataFolder(scanner)))
                {
                    // Only top-level files are listed, by name alone; subfolders are not shown.
                    listTrainingData.Items.Add(Path.GetFileName(file));
                }
            }
        }

        private void UserControlAutoProfiling_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the control also raises VisibleChanged, and only the shown case reloads.
            if (Visible)
            {
                ShowTrainingData(Utilities.GetScannerID());
            }
        }

        /// <summary>
        /// Copies the scanner's shared training data into its training data folder.
        /// </summary>
        public void DownloadTrainingData(string scanner)
        {
            // The repository path uses the same file-name form as the local folder, so each
            // scanner's source and target match. The list is then rebuilt from disk.
            VRSRepositoryServiceProxy.GetInstance().Download(Path.Combine("TrainingData", AdminConsoleUtils.ScannerNameToFileName(scanner)), TrainingDataFolder(scanner));
            ShowTrainingData(scanner);
        }

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }
    }
}
