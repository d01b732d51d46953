using System;
using System.ComponentModel;
using System.Windows.Forms;
using Galtarix.GaltarixLicensing.KLC;
using Galtarix.VRS.Administration.Console.Licensing.Properties;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console.Licensing {
    /// <summary>
    /// This class encapsulates the Licensing scheme on VRS Admin.
    /// If provides with all the information related to the current license installation.
    /// In addition, a number of license utilities as well.
    /// </summary>
    public class LicenseState {
        #region Class Members
        /// <summary>
        /// All string members start empty rather than null, so About-box and Clone callers can read
        /// them before UpdateLicenseState has run.
        /// </summary>
        private string m_VrsVersion = string.Empty;
        private string m_Scanner = string.Empty;
        private string m_MachineID = string.Empty;
        private string m_OEMName = string.Empty;
        private string m_LicenseCode = string.Empty;
        private string m_DeactivationCode = string.Empty;
        private string m_ActivateFile = string.Empty;
        private string m_DeactivateFile = string.Empty;
        private string m_OldLicenseLevel = string.Empty;
        private string m_OldScannerName = string.Empty;
        private string m_ServerSerialNumber = string.Empty;
        private string m_ServerProductCode = string.Empty;
        private string m_ServerMachineID = string.Empty;
        private string m_LicenseServerAddress = string.Empty;
        private string m_AdminMachineAddress = string.Empty;

        private int m_GraceDaysLeft;
        private bool m_ValidOldLicense;
        /// <summary>
        /// Stays Uninitialized until UpdateLicenseState is called with updateState true, so
        /// LicenseInGrace, LicenseActive and LicenseInUse all report false before then.
        /// </summary>
        private TheLicenseState m_LicenseState = TheLicenseState.Uninitialized;
        private bool m_HadDongle;
        /// <summary>
        /// Replaced as a whole by UpdateLicenseState, so a License object taken from LicenseData
        /// earlier keeps the old values and is not updated.
        /// </summary>
        private License m_License = new License();
        private bool m_Read4xLicense;
        private int m_OldGraceDays;
        private LicenseLevel m_ProductLevel;
        /// <summary>
        /// Compared against GracePeriod in CheckGracePeriod. Unless SetInitialState is called
        /// first, it holds the enum default, so the first grace check counts as a change of state
        /// and shows the reminder.
        /// </summary>
        private TheLicenseState m_InitialState;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and Sets the license information
        /// </summary>
        public License LicenseData {
            get { return m_License; }
            set { m_License = value; }
        }

        /// <summary>
        /// Gets or sets the license name 
        /// </summary>
        public string UserName {
            // These identity properties pass straight through to m_License, so assigning
            // LicenseData changes what they all return.
            get { return m_License.UserName; }
            set { m_License.UserName = value; }
        }

        /// <summary>
        /// Gets and sets the license company
        /// </summary>
        public string Company {
            get { return m_License.Company; }
            set { m_License.Company = value; }
        }

        /// <summary>
        /// Gets and Sets the license email
        /// </summary>
        public string Email {
            get { return m_License.Email; }
            set { m_License.Email = value; }
        }

        /// <summary>
        /// Gets and sets the license part number
        /// </summary>
        public string PartNumber {
            get { return m_License.PartNumber; }
            set { m_License.PartNumber = value; }
        }

        /// <summary>
        /// Gets or sets the license serial number
        /// </summary>
        public string SerialNumber {
            get { return m_License.SerialNumber; }
            set { m_License.SerialNumber = value; }
        }

        /// <summary>
        /// Gets or sets the installation product code
        /// </summary>
        public string ProductCode {
            get { return m_License.ProductCode; }
            set { m_License.ProductCode = value; }
        }

        /// <summary>
        /// Gets and sets the build version of VRS Admin
        /// </summary>
        public string VrsVersion {
            get { return m_VrsVersion; }
        }

        /// <summary>
        /// Gets the scanner ID of the VRS installation
        /// </summary>
        public string Scanner {
            get { return m_Scanner; }
        }

        /// <summary>
        /// Gets or sets the machine ID of current machine
        /// </summary>
        public string MachineID {
            get { return m_MachineID; }
            set { m_MachineID = value; }
        }

        /// <summary>
        /// Gets or sets the name of the Installer item for licensing.
        /// (Currently kept in a Custom Property in the Installer MSI).
        /// </summary>
        public string OEMName {
            get { return m_OEMName; }
            set { m_OEMName = value; }
        }

        /// <summary>
        /// Gets or sets the license code
        /// </summary>
        public string LicenseCode {
            get { return m_LicenseCode; }
            set { m_LicenseCode = value; }
        }

        /// <summary>
        /// Gets the license level for current VRS product
        /// </summary>
        public LicenseLevel ProductLevel {
            get { return m_ProductLevel; }
        }

        /// <summary>
        /// Gets and sets the installation deactivation code
        /// </summary>
        public string DeactivationCode {
            get { return m_DeactivationCode; }
            set { m_DeactivationCode = value; }
        }

        /// <summary>
        /// Gets and Sets the name of the license activation file
        /// </summary>
        public string ActivateFile {
            get { return m_ActivateFile; }
            set { m_ActivateFile = value; }
        }

        /// <summary>
        /// Gets or Sets the name of the license deactivation file
        /// </summary>
        public string DeactivateFile {
            get { return m_DeactivateFile; }
            set { m_DeactivateFile = value; }
        }

        /// <summary>
        /// Gets the number of grace days left
        /// </summary>
        public int GraceDaysLeft {
            get { return m_GraceDaysLeft; }
        }

        /// <summary>
        /// Sets the machine name for the License Server
        /// </summary>
        public string LicenseServerAddress {
            set { m_LicenseServerAddress = value; }
        }

        /// <summary>
        /// Sets the machine name for this Admin installation
        /// </summary>
        public string AdminMachineAddress {
            set { m_AdminMachineAddress = value; }
        }

        /// <summary>
        /// Sets the Product Serial Number on the License Server.
        /// </summary>
        public string ServerSerialNumber {
            set { m_ServerSerialNumber = value; }
        }

        /// <summary>
        /// Sets the Product Code on the License Server
        /// </summary>
        public string ServerProductCode {
            set { m_ServerProductCode = value; }
        }

        /// <summary>
        /// Sets the MachineID on the License Server.
        /// </summary>
        public string ServerMachineID {
            set { m_ServerMachineID = value; }
        }

        /// <summary>
        /// Checks if the license is still in grace period
        /// </summary>
        public bool LicenseInGrace {
            // NotRegisteredExpired counts as in grace, so the one run that shows the expiry notice
            // still treats the licence as in use. Later runs get NotActiveNotInGrace instead.
            get { return m_LicenseState == TheLicenseState.GracePeriod || m_LicenseState == TheLicenseState.NotRegisteredExpired; }
        }

        /// <summary>
        /// Checks if the license is already activated
        /// </summary>
        public bool LicenseActive {
            get { return m_LicenseState == TheLicenseState.Active; }
        }

        /// <summary>
        /// Checks if the license is in active/grace state
        /// </summary>
        public bool LicenseInUse {
            get { return LicenseInGrace || LicenseActive; }
        }

        /// <summary>
        /// Gets and Sets the previous number of grace days left
        /// </summary>
        public int OldGraceDays {
            get { return m_OldGraceDays; }
            set { m_OldGraceDays = value; }
        }

        /// <summary>
        /// Returns if there was a valid Galtarix Vrs 3.0x license
        /// </summary>
        public bool ValidOldLicense {
            get { return m_ValidOldLicense; }
            set { m_ValidOldLicense = value; }
        }

        /// <summary>
        /// Gets or sets the flag to read Vrs 4.0x license related data
        /// </summary>
        public bool Read4xLicense {
            get { return m_Read4xLicense; }
            set { m_Read4xLicense = value; }
        }

        /// <summary>
        /// Gets or Sets the Galtarix Vrs previous license level
        /// </summary>
        public string OldLicenseLevel {
            get { return m_OldLicenseLevel; }
            set { m_OldLicenseLevel = value; }
        }

        /// <summary>
        /// Gets or sets the Galtarix Vrs last known scanner
        /// </summary>
        public string OldScannerName {
            get { return m_OldScannerName; }
            set { m_OldScannerName = value; }
        }

        /// <summary>
        /// Gets or sets the result of doing a Galtarix dongle sweep
        /// </summary>
        public bool HadDongle {
            get { return m_HadDongle; }
            set { m_HadDongle = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets current state to be used as initial state to determine if grace notification message must be displayed.
        /// </summary>
        public void SetInitialState() {
            // Call this after a state update so that CheckGracePeriod only reminds again when the
            // state changes or the toolkit asks for a reminder.
            m_InitialState = m_LicenseState;
        }

        /// <summary>
        /// Queries the License toolkit to update the state of the current VRS Admin.
        /// </summary>
        public void UpdateLicenseState(bool updateState, bool showDialogs, IWin32Window owner) {
            // Identity, version, scanner and product level are always refreshed. The state itself
            // changes only when updateState is true, so passing false keeps the previous state
            // alongside fresh details.
            bool testOnly;
            string userName;
            string company;
            string eMail;

            // Retrieve license information
            KAdminServices.GetUserIdent(out userName, out company, out eMail, out testOnly);
            string partNumber;
            string serialNumber;
            string productCode;
            KAdminServices.GetProductIdent(out partNumber, out serialNumber, out productCode);
            // A new License replaces the old one instead of being updated in place.
            m_License = new License(userName, company, eMail, partNumber, serialNumber, productCode);
            m_LicenseCode = KAdminServices.GetLicenseCode();
            m_VrsVersion = Utilities.GetVersionInfo();
            m_Scanner = Utilities.GetScannerID();
            m_MachineID = KAdminServices.GetMachineID();
            string oemName = KAdminServices.GetOEMName();
            // Falls back to the resource product name when the toolkit returns null or empty,
            // because the name is formatted into the dialog captions.
            m_OEMName = String.IsNullOrEmpty(oemName) ? Resources.Galtarix_VRS : oemName;
            m_ProductLevel = KAdminServices.GetProductLevel();

            // The order sets priority: a valid licence beats grace, grace beats an installed KC,
            // and a NONE level is checked last, just before the general not-active case.
            if (updateState) {
                // Determine state
                if (KAdminServices.ValidLicenseExists()) {
                    m_LicenseState = TheLicenseState.Active;
                }
                else if (KAdminServices.InGracePeriod()) {
                    // The grace check may show dialogs and write notification flags through the
                    // toolkit, so calling this has side effects beyond the returned state.
                    m_LicenseState = this.CheckGracePeriod(showDialogs, owner);
                }
                else if (Utilities.IsKCInstalled) {
                    m_LicenseState = TheLicenseState.KcInstalled;
                }
                else if (m_ProductLevel == LicenseLevel.Galtarix_NONE) {
                    m_LicenseState = TheLicenseState.None;
                }
                else {
                    m_LicenseState = TheLicenseState.NotActiveNotInGrace;
                }
            }
        }

        /// <summary>
        /// Retrieves the information that should be displayed at the VRS Admin About box.
        /// </summary>
        public string[] GetAboutBoxData(InstallationType installType, CONDORCENTRALLib.ICondorAll condorSettings) {
            // Return values in an array
            string[] returnValues = new string[5];
            // The slots are: 0 level text, 1 status text, 2 version, 3 scanner, 4 "yes" when level
            // details come from the ini file. The slots left empty stay empty, never null.
            returnValues[0] = string.Empty;
            returnValues[1] = string.Empty;
            returnValues[2] = m_VrsVersion;
            returnValues[3] = m_Scanner;
            returnValues[4] = string.Empty;

            // && binds tighter than ||, so this reads: in use, or (standalone and KC not
            // installed).
            if (LicenseInUse || installType == InstallationType.Standalone && !Utilities.IsKCInstalled) {
                bool readFromIniFile = true;
                string productLevel;
                string status;
                if (LicenseInUse) {
                    productLevel = LicenseUtils.GetEnumString(m_ProductLevel);
                    status = LicenseUtils.GetEnumString(m_LicenseState);
                    readFromIniFile = false;
                }
                else {
                    // With no Condor settings, the level comes from the security manager instead.
                    LicenseLevel level = condorSettings != null ? GetCondorLicenseLevel(condorSettings) : LicenseUtils.GetSecurityManagerLicense();
                    productLevel = LicenseUtils.GetEnumString(level);
                    if (level == LicenseLevel.Galtarix_NONE) {
                        status = LicenseUtils.GetEnumString(TheLicenseState.NotActiveNotInGrace);
                    }
                    else {
                        status = LicenseUtils.GetEnumString(TheLicenseState.ActiveExpired);
                    }
                    // The ini-file flag is set only when no licence level was found by either
                    // source.
                    readFromIniFile = level == LicenseLevel.Galtarix_NONE;
                }
                if (readFromIniFile) {
                    returnValues[4] = "yes";
                }
                returnValues[0] = productLevel;
                // Only the GracePeriod status string is treated as a format pattern and gets the
                // day count, for example 12 giving "…12…". Other states are used as they are.
                returnValues[1] = (m_LicenseState == TheLicenseState.GracePeriod ? string.Format(status, m_GraceDaysLeft.ToString()) : status);
            }
            else {
                if (Galtarix.VRS.Administration.Console.Tools.Utilities.IsKCInstalled) {
                    LicenseLevel level = condorSettings != null ? GetCondorLicenseLevel(condorSettings) : LicenseUtils.GetSecurityManagerLicense();
                    returnValues[0] = LicenseUtils.GetEnumString(level);
                    returnValues[1] = LicenseUtils.GetEnumString(m_LicenseState);
                }
                else {
                    LicenseLevel level = condorSettings != null ? GetCondorLicenseLevel(condorSettings) : LicenseUtils.GetSecurityManagerLicense();
                    returnValues[0] = LicenseUtils.GetEnumString(level);
                    returnValues[1] = LicenseUtils.GetEnumString(installType);
                }
            }
            return returnValues;
        }

        /// <summary>
        /// Clones the contents of another LicenseState into the current one.
        /// This is to be used to reset the license state when canceling an application
        /// that triggers asynchronous license calls.
        /// </summary>
        public void Clone(LicenseState stateToClone) {
            // Copies field by field into the existing License, so outside references to
            // LicenseData see the restored values.
            m_License.UserName = stateToClone.UserName;
            m_License.Email = stateToClone.Email;
            m_License.Company = stateToClone.Company;
            m_License.PartNumber = stateToClone.PartNumber;
            m_License.SerialNumber = stateToClone.SerialNumber;
            m_License.ProductCode = stateToClone.ProductCode;
            m_VrsVersion = stateToClone.VrsVersion;
            m_Scanner = stateToClone.Scanner;
            m_MachineID = stateToClone.MachineID;
            m_OEMName = stateToClone.OEMName;
            m_LicenseCode = stateToClone.LicenseCode;
            m_DeactivationCode = stateToClone.DeactivationCode;
            m_ProductLevel = stateToClone.ProductLevel;
            // The other state's remaining grace days become this object's old grace days.
            // m_GraceDaysLeft and m_LicenseState are not copied.
            m_OldGraceDays = stateToClone.GraceDaysLeft;
            // Always cleared, whatever the source holds.
            m_Read4xLicense = false;
        }
        #endregion

        #region Class Functions
        /// <summary>
        /// Calls the LicenseToolkit to determine if the license is still in grace period.
        /// Displays an activation reminder while grace days are left, or a one-time
        /// notification once the grace period has expired.
        /// </summary>
        private TheLicenseState CheckGracePeriod(bool show, IWin32Window owner) {
            // Three outcomes: days left gives GracePeriod, zero or negative days with no expiry
            // notice yet gives NotRegisteredExpired, and anything else gives NotActiveNotInGrace.
            TheLicenseState state = TheLicenseState.None;
            m_GraceDaysLeft = KAdminServices.GetGraceDaysLeft();
            if (m_GraceDaysLeft > 0) {
                state = TheLicenseState.GracePeriod;
                // The reminder shows when the state differs from the initial state or the toolkit
                // asks for it. Recording the state afterwards stops a repeat on later checks in
                // the same session.
                if (show && (!state.Equals(m_InitialState) || KAdminServices.ActivateReminderNeeded())) {
                    Utilities.ShowInformation(owner, String.Format(Resources.Info_ActivateReminder, m_GraceDaysLeft.ToString()), String.Format(Resources.Caption_ActivateReminder, m_OEMName));
                    m_InitialState = state;
                    KAdminServices.SetActivateReminder(true, 1);
                }
            }
            else if (!KAdminServices.GetNotifiedGraceExpired()) {
                state = TheLicenseState.NotRegisteredExpired;
                if (show) {
                    Utilities.ShowInformation(owner, Resources.Info_GracePeriodExpired, String.Format(Resources.Caption_Activate, m_OEMName));
                    // The flag is stored only after the notice is shown. With show false, later
                    // calls keep returning NotRegisteredExpired.
                    KAdminServices.SetNotifiedGraceExpired(true);
                }
            }
            else {
                state = TheLicenseState.NotActiveNotInGrace;
            }
            return state;
        }

        /// <summary>
        /// Reads and returns product level from the Condor installation settings.
        /// </summary>
        /// <param name="condorSettings">The Condor Settings.</param>
        /// <returns>The License Level</returns>
        private LicenseLevel GetCondorLicenseLevel(CONDORCENTRALLib.ICondorAll condorSettings) {
            // Only the setting values 4, 8 and 16 map to a level. Any other value, including 0,
            // becomes Galtarix_NONE.
            int value = (int)condorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eCondor_LicenseLevel, 0, 0);
            switch (value) {
                case 4: return LicenseLevel.KVRS5_BASIC;
                case 8: return LicenseLevel.KVRS5_STANDARD;
                case 16: return LicenseLevel.KVRS5_PREMIUM;
                default: return LicenseLevel.Galtarix_NONE;
            }
        }
        #endregion
    }
}
