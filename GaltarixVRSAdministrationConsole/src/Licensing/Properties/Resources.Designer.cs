namespace Galtarix.VRS.Administration.Console.Licensing.Properties {
    using System;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Galtarix.VRS.Administration.Console.Licensing.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        public static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }
        
        public static string Button_OK {
            get {
                return ResourceManager.GetString("Button_OK", resourceCulture);
            }
        }
        
        public static string Caption_Activate {
            get {
                return ResourceManager.GetString("Caption_Activate", resourceCulture);
            }
        }
        
        public static string Caption_ActivateConnectionFailed {
            get {
                return ResourceManager.GetString("Caption_ActivateConnectionFailed", resourceCulture);
            }
        }
        
        public static string Caption_ActivateFailed {
            get {
                return ResourceManager.GetString("Caption_ActivateFailed", resourceCulture);
            }
        }
        
        public static string Caption_ActivateNoInternetConnection {
            get {
                return ResourceManager.GetString("Caption_ActivateNoInternetConnection", resourceCulture);
            }
        }
        
        public static string Caption_ActivateReminder {
            get {
                return ResourceManager.GetString("Caption_ActivateReminder", resourceCulture);
            }
        }
        
        public static string Caption_ActivationSuccessful {
            get {
                return ResourceManager.GetString("Caption_ActivationSuccessful", resourceCulture);
            }
        }
        
        public static string Caption_Deactivate {
            get {
                return ResourceManager.GetString("Caption_Deactivate", resourceCulture);
            }
        }
        
        public static string Caption_DeactivateConnectionFailed {
            get {
                return ResourceManager.GetString("Caption_DeactivateConnectionFailed", resourceCulture);
            }
        }
        
        public static string Caption_DeactivateFailed {
            get {
                return ResourceManager.GetString("Caption_DeactivateFailed", resourceCulture);
            }
        }
        
        public static string Caption_DeactivateNoInternetConnection {
            get {
                return ResourceManager.GetString("Caption_DeactivateNoInternetConnection", resourceCulture);
            }
        }
        
        public static string Caption_Deactivation {
            get {
                return ResourceManager.GetString("Caption_Deactivation", resourceCulture);
            }
        }
        
        public static string Caption_JoinServer {
            get {
                return ResourceManager.GetString("Caption_JoinServer", resourceCulture);
            }
        }
        
        public static string Caption_LicenseCodeInvalid {
            get {
                return ResourceManager.GetString("Caption_LicenseCodeInvalid", resourceCulture);
            }
        }
        
        public static string Caption_ManualActivation {
            get {
                return ResourceManager.GetString("Caption_ManualActivation", resourceCulture);
            }
        }
        
        public static string Caption_RegisterDeviceHealth {
            get {
                return ResourceManager.GetString("Caption_RegisterDeviceHealth", resourceCulture);
            }
        }
        
        public static string Caption_UnregisterDeviceHealth {
            get {
                return ResourceManager.GetString("Caption_UnregisterDeviceHealth", resourceCulture);
            }
        }
        
        public static string Caption_UpgradeFailed {
            get {
                return ResourceManager.GetString("Caption_UpgradeFailed", resourceCulture);
            }
        }
        
        public static string Error_DevHealthKeyReg {
            get {
                return ResourceManager.GetString("Error_DevHealthKeyReg", resourceCulture);
            }
        }
        
        public static string Error_DevHealthKeyUnreg {
            get {
                return ResourceManager.GetString("Error_DevHealthKeyUnreg", resourceCulture);
            }
        }
        
        public static string Error_EmailAddressInvalid {
            get {
                return ResourceManager.GetString("Error_EmailAddressInvalid", resourceCulture);
            }
        }
        
        public static string Error_LicenseInUse {
            get {
                return ResourceManager.GetString("Error_LicenseInUse", resourceCulture);
            }
        }
        
        public static string Error_LicenseInformationIncomplete {
            get {
                return ResourceManager.GetString("Error_LicenseInformationIncomplete", resourceCulture);
            }
        }
        
        public static string Error_LicenseServer {
            get {
                return ResourceManager.GetString("Error_LicenseServer", resourceCulture);
            }
        }
        
        public static string Error_LicenseServerAddressEmpty {
            get {
                return ResourceManager.GetString("Error_LicenseServerAddressEmpty", resourceCulture);
            }
        }
        
        public static string Error_LicenseServerNoConnection {
            get {
                return ResourceManager.GetString("Error_LicenseServerNoConnection", resourceCulture);
            }
        }
        
        public static string Error_PartNumberNot50 {
            get {
                return ResourceManager.GetString("Error_PartNumberNot50", resourceCulture);
            }
        }
        
        public static string Error_ProductCodeInvalid {
            get {
                return ResourceManager.GetString("Error_ProductCodeInvalid", resourceCulture);
            }
        }
        
        public static string Error_RegDevHealthUnknown {
            get {
                return ResourceManager.GetString("Error_RegDevHealthUnknown", resourceCulture);
            }
        }
        
        public static string Error_RegProcessNotStarted {
            get {
                return ResourceManager.GetString("Error_RegProcessNotStarted", resourceCulture);
            }
        }
        
        public static string Error_SNMPNotInstalledReg {
            get {
                return ResourceManager.GetString("Error_SNMPNotInstalledReg", resourceCulture);
            }
        }
        
        public static string Error_SNMPNotInstalledUnreg {
            get {
                return ResourceManager.GetString("Error_SNMPNotInstalledUnreg", resourceCulture);
            }
        }
        
        public static string Error_SNMPServiceNoRestart {
            get {
                return ResourceManager.GetString("Error_SNMPServiceNoRestart", resourceCulture);
            }
        }
        
        public static string Error_SNMPServiceNotStopped {
            get {
                return ResourceManager.GetString("Error_SNMPServiceNotStopped", resourceCulture);
            }
        }
        
        public static string Error_UnregDevHealthUnknown {
            get {
                return ResourceManager.GetString("Error_UnregDevHealthUnknown", resourceCulture);
            }
        }
        
        public static string Error_UnregProcessNotStarted {
            get {
                return ResourceManager.GetString("Error_UnregProcessNotStarted", resourceCulture);
            }
        }
        
        public static string Error_UpgradeInvalid_LicenseLevelMismatch {
            get {
                return ResourceManager.GetString("Error_UpgradeInvalid_LicenseLevelMismatch", resourceCulture);
            }
        }
        
        public static string Error_UpgradeInvalid_OldLicenseNotValid {
            get {
                return ResourceManager.GetString("Error_UpgradeInvalid_OldLicenseNotValid", resourceCulture);
            }
        }
        
        public static string Error_UserIdentificationIncomplete {
            get {
                return ResourceManager.GetString("Error_UserIdentificationIncomplete", resourceCulture);
            }
        }
        
        public static string Exception_InstallUtilRegister {
            get {
                return ResourceManager.GetString("Exception_InstallUtilRegister", resourceCulture);
            }
        }
        
        public static string Exception_InstallUtilUnregister {
            get {
                return ResourceManager.GetString("Exception_InstallUtilUnregister", resourceCulture);
            }
        }
        
        public static string Galtarix_VRS {
            get {
                return ResourceManager.GetString("Galtarix_VRS", resourceCulture);
            }
        }
        
        public static string Info_ActivateReminder {
            get {
                return ResourceManager.GetString("Info_ActivateReminder", resourceCulture);
            }
        }
        
        public static string Info_ActivationSuccessful {
            get {
                return ResourceManager.GetString("Info_ActivationSuccessful", resourceCulture);
            }
        }
        
        public static string Info_DeactivateGracePeriod {
            get {
                return ResourceManager.GetString("Info_DeactivateGracePeriod", resourceCulture);
            }
        }
        
        public static string Info_DeactivateNotActivated {
            get {
                return ResourceManager.GetString("Info_DeactivateNotActivated", resourceCulture);
            }
        }
        
        public static string Info_GracePeriodExpired {
            get {
                return ResourceManager.GetString("Info_GracePeriodExpired", resourceCulture);
            }
        }
        
        public static string Info_LicenseCodeInvalid {
            get {
                return ResourceManager.GetString("Info_LicenseCodeInvalid", resourceCulture);
            }
        }
        
        public static string Info_LicenseDeactivated {
            get {
                return ResourceManager.GetString("Info_LicenseDeactivated", resourceCulture);
            }
        }
        
        public static string Info_LicenseDeactivatedLocally {
            get {
                return ResourceManager.GetString("Info_LicenseDeactivatedLocally", resourceCulture);
            }
        }
        
        public static string InstallationType_Server {
            get {
                return ResourceManager.GetString("InstallationType_Server", resourceCulture);
            }
        }
        
        public static string InstallationType_Standalone {
            get {
                return ResourceManager.GetString("InstallationType_Standalone", resourceCulture);
            }
        }
        
        public static string InstallationType_Workstation {
            get {
                return ResourceManager.GetString("InstallationType_Workstation", resourceCulture);
            }
        }
        
        public static string Label_ActivateFile {
            get {
                return ResourceManager.GetString("Label_ActivateFile", resourceCulture);
            }
        }
        
        public static string Label_LicenseCode {
            get {
                return ResourceManager.GetString("Label_LicenseCode", resourceCulture);
            }
        }
        
        public static string Label_LicenseServerAddress {
            get {
                return ResourceManager.GetString("Label_LicenseServerAddress", resourceCulture);
            }
        }
        
        public static string LicError_ERR_PK_NOT_FOUND {
            get {
                return ResourceManager.GetString("LicError_ERR_PK_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string LicError_NOCONNECTION {
            get {
                return ResourceManager.GetString("LicError_NOCONNECTION", resourceCulture);
            }
        }
        
        public static string LicError_SUCCESS {
            get {
                return ResourceManager.GetString("LicError_SUCCESS", resourceCulture);
            }
        }
        
        public static string LicenseLevel_Galtarix_NONE {
            get {
                return ResourceManager.GetString("LicenseLevel_Galtarix_NONE", resourceCulture);
            }
        }
        
        public static string LicenseLevel_KVRS5_BASIC {
            get {
                return ResourceManager.GetString("LicenseLevel_KVRS5_BASIC", resourceCulture);
            }
        }
        
        public static string LicenseLevel_KVRS5_PREMIUM {
            get {
                return ResourceManager.GetString("LicenseLevel_KVRS5_PREMIUM", resourceCulture);
            }
        }
        
        public static string LicenseLevel_KVRS5_STANDARD {
            get {
                return ResourceManager.GetString("LicenseLevel_KVRS5_STANDARD", resourceCulture);
            }
        }
        
        public static string Message_ActivateNoInternetConnection {
            get {
                return ResourceManager.GetString("Message_ActivateNoInternetConnection", resourceCulture);
            }
        }
        
        public static string Message_DeactivateNoInternetConnection {
            get {
                return ResourceManager.GetString("Message_DeactivateNoInternetConnection", resourceCulture);
            }
        }
        
        public static string Question_LicenseAlreadyActivated {
            get {
                return ResourceManager.GetString("Question_LicenseAlreadyActivated", resourceCulture);
            }
        }
        
        public static string Question_LicenseInGracePeriod {
            get {
                return ResourceManager.GetString("Question_LicenseInGracePeriod", resourceCulture);
            }
        }
        
        public static string Question_LicenseNotActivated {
            get {
                return ResourceManager.GetString("Question_LicenseNotActivated", resourceCulture);
            }
        }
        
        public static string Question_RegProcessNotFinished {
            get {
                return ResourceManager.GetString("Question_RegProcessNotFinished", resourceCulture);
            }
        }
        
        public static string Question_UnregProcessNotFinished {
            get {
                return ResourceManager.GetString("Question_UnregProcessNotFinished", resourceCulture);
            }
        }
        
        public static string TheLicenseState_Active {
            get {
                return ResourceManager.GetString("TheLicenseState_Active", resourceCulture);
            }
        }
        
        public static string TheLicenseState_ActiveExpired {
            get {
                return ResourceManager.GetString("TheLicenseState_ActiveExpired", resourceCulture);
            }
        }
        
        public static string TheLicenseState_GracePeriod {
            get {
                return ResourceManager.GetString("TheLicenseState_GracePeriod", resourceCulture);
            }
        }
        
        public static string TheLicenseState_KcInstalled {
            get {
                return ResourceManager.GetString("TheLicenseState_KcInstalled", resourceCulture);
            }
        }
        
        public static string TheLicenseState_None {
            get {
                return ResourceManager.GetString("TheLicenseState_None", resourceCulture);
            }
        }
        
        public static string TheLicenseState_NotActiveNotInGrace {
            get {
                return ResourceManager.GetString("TheLicenseState_NotActiveNotInGrace", resourceCulture);
            }
        }
        
        public static string TheLicenseState_NotRegisteredExpired {
            get {
                return ResourceManager.GetString("TheLicenseState_NotRegisteredExpired", resourceCulture);
            }
        }
        
        public static string TheLicenseState_Uninitialized {
            get {
                return ResourceManager.GetString("TheLicenseState_Uninitialized", resourceCulture);
            }
        }
        
        public static string Warning_EmailNotValidated {
            get {
                return ResourceManager.GetString("Warning_EmailNotValidated", resourceCulture);
            }
        }
        
        public static string Warning_LicenseAlreadyActivated {
            get {
                return ResourceManager.GetString("Warning_LicenseAlreadyActivated", resourceCulture);
            }
        }
        
        public static string Warning_LicenseHigherLevel {
            get {
                return ResourceManager.GetString("Warning_LicenseHigherLevel", resourceCulture);
            }
        }
        
        public static string Warning_LicenseLowerLevel {
            get {
                return ResourceManager.GetString("Warning_LicenseLowerLevel", resourceCulture);
            }
        }
        
        public static string Warning_LicenseSameLevel {
            get {
                return ResourceManager.GetString("Warning_LicenseSameLevel", resourceCulture);
            }
        }
    }
}
