namespace Galtarix.VRS.Administration.Console.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Galtarix.VRS.Administration.Console.Properties.Resources", typeof(Resources).Assembly);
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
        
        public static string A_REMARK_Error_Warning_Range_OEMResourceManage {
            get {
                return ResourceManager.GetString("A_REMARK_Error_Warning_Range_OEMResourceManage", resourceCulture);
            }
        }
        
        public static string AboutRow_LicenseStatus {
            get {
                return ResourceManager.GetString("AboutRow_LicenseStatus", resourceCulture);
            }
        }
        
        public static string AboutRow_ProductLevel {
            get {
                return ResourceManager.GetString("AboutRow_ProductLevel", resourceCulture);
            }
        }
        
        public static string AboutRow_Scanner {
            get {
                return ResourceManager.GetString("AboutRow_Scanner", resourceCulture);
            }
        }
        
        public static string AboutRow_Version {
            get {
                return ResourceManager.GetString("AboutRow_Version", resourceCulture);
            }
        }
        
        public static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        public static string ButtonClose_Text {
            get {
                return ResourceManager.GetString("ButtonClose_Text", resourceCulture);
            }
        }
        
        public static string ButtonClose_Tooltip {
            get {
                return ResourceManager.GetString("ButtonClose_Tooltip", resourceCulture);
            }
        }
        
        public static string ButtonNext_Text {
            get {
                return ResourceManager.GetString("ButtonNext_Text", resourceCulture);
            }
        }
        
        public static string ButtonNext_Tooltip {
            get {
                return ResourceManager.GetString("ButtonNext_Tooltip", resourceCulture);
            }
        }
        
        public static string ButtonRefresh_Text {
            get {
                return ResourceManager.GetString("ButtonRefresh_Text", resourceCulture);
            }
        }
        
        public static string ButtonRefresh_ToolTip_DeviceHealth {
            get {
                return ResourceManager.GetString("ButtonRefresh_ToolTip_DeviceHealth", resourceCulture);
            }
        }
        
        public static string ButtonRefresh_ToolTip_Profiles {
            get {
                return ResourceManager.GetString("ButtonRefresh_ToolTip_Profiles", resourceCulture);
            }
        }
        
        public static string ButtonRefresh_ToolTip_ScannerConfig {
            get {
                return ResourceManager.GetString("ButtonRefresh_ToolTip_ScannerConfig", resourceCulture);
            }
        }
        
        public static string ButtonUpdateNow_Text {
            get {
                return ResourceManager.GetString("ButtonUpdateNow_Text", resourceCulture);
            }
        }
        
        public static string Caption_GaltarixVrsRunning {
            get {
                return ResourceManager.GetString("Caption_GaltarixVrsRunning", resourceCulture);
            }
        }
        
        public static string Caption_SharedProfilesDownload {
            get {
                return ResourceManager.GetString("Caption_SharedProfilesDownload", resourceCulture);
            }
        }
        
        public static string ColumnName_DeviceHealth {
            get {
                return ResourceManager.GetString("ColumnName_DeviceHealth", resourceCulture);
            }
        }
        
        public static string ColumnValue_DeviceHealth {
            get {
                return ResourceManager.GetString("ColumnValue_DeviceHealth", resourceCulture);
            }
        }
        
        public static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        public static string Error_ApplicationIsNotInstalled {
            get {
                return ResourceManager.GetString("Error_ApplicationIsNotInstalled", resourceCulture);
            }
        }
        
        public static string Error_ApplicationIsRunning {
            get {
                return ResourceManager.GetString("Error_ApplicationIsRunning", resourceCulture);
            }
        }
        
        public static string Error_CannotChangeUIMode {
            get {
                return ResourceManager.GetString("Error_CannotChangeUIMode", resourceCulture);
            }
        }
        
        public static string Error_CannotOpenFile {
            get {
                return ResourceManager.GetString("Error_CannotOpenFile", resourceCulture);
            }
        }
        
        public static string Error_CannotWriteToConfigurationFile {
            get {
                return ResourceManager.GetString("Error_CannotWriteToConfigurationFile", resourceCulture);
            }
        }
        
        public static string Error_InstallerCallDeactivate {
            get {
                return ResourceManager.GetString("Error_InstallerCallDeactivate", resourceCulture);
            }
        }
        
        public static string Error_InstallerCallScannerConfig {
            get {
                return ResourceManager.GetString("Error_InstallerCallScannerConfig", resourceCulture);
            }
        }
        
        public static string Error_InvalidArguments {
            get {
                return ResourceManager.GetString("Error_InvalidArguments", resourceCulture);
            }
        }
        
        public static string Error_RestoreFailed {
            get {
                return ResourceManager.GetString("Error_RestoreFailed", resourceCulture);
            }
        }
        
        public static string Error_SharedProfilesDownload {
            get {
                return ResourceManager.GetString("Error_SharedProfilesDownload", resourceCulture);
            }
        }
        
        public static string Error_UnhandledException {
            get {
                return ResourceManager.GetString("Error_UnhandledException", resourceCulture);
            }
        }
        
        public static string Error_UnknownExceptionType {
            get {
                return ResourceManager.GetString("Error_UnknownExceptionType", resourceCulture);
            }
        }
        
        public static string FullCopyright {
            get {
                return ResourceManager.GetString("FullCopyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_About {
            get {
                object obj = ResourceManager.GetObject("IMG_About", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_activate_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_activate_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_condition_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_condition_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_galtarix_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_galtarix_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_organize_profiles_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_organize_profiles_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_password_screen_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_password_screen_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_scanner_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_scanner_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_train_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_train_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_vrs_BlueEmblem_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_vrs_BlueEmblem_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_vrs_logo_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_vrs_logo_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_vrs_preferences_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_vrs_preferences_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Bitmap similar to (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap IMG_warning_32x32 {
            get {
                object obj = ResourceManager.GetObject("IMG_warning_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Info_SystemBusyLoading {
            get {
                return ResourceManager.GetString("Info_SystemBusyLoading", resourceCulture);
            }
        }
        
        public static string Galtarix_VRS {
            get {
                return ResourceManager.GetString("Galtarix_VRS", resourceCulture);
            }
        }

        public static string Message_RestoreCompleted {
            get {
                return ResourceManager.GetString("Message_RestoreCompleted", resourceCulture);
            }
        }

        public static string SectionDescription_About {
            get {
                return ResourceManager.GetString("SectionDescription_About", resourceCulture);
            }
        }
        
        public static string SectionDescription_Activation {
            get {
                return ResourceManager.GetString("SectionDescription_Activation", resourceCulture);
            }
        }
        
        public static string SectionDescription_AddScanner {
            get {
                return ResourceManager.GetString("SectionDescription_AddScanner", resourceCulture);
            }
        }
        
        public static string SectionDescription_AutoProfiling {
            get {
                return ResourceManager.GetString("SectionDescription_AutoProfiling", resourceCulture);
            }
        }
        
        public static string SectionDescription_ConsoleOptions {
            get {
                return ResourceManager.GetString("SectionDescription_ConsoleOptions", resourceCulture);
            }
        }

        public static string SectionDescription_DeviceHealth {
            get {
                return ResourceManager.GetString("SectionDescription_DeviceHealth", resourceCulture);
            }
        }

        public static string SectionDescription_LicenseInstaller {
            get {
                return ResourceManager.GetString("SectionDescription_LicenseInstaller", resourceCulture);
            }
        }
        
        public static string SectionDescription_Password {
            get {
                return ResourceManager.GetString("SectionDescription_Password", resourceCulture);
            }
        }

        public static string SectionDescription_ProfileManager {
            get {
                return ResourceManager.GetString("SectionDescription_ProfileManager", resourceCulture);
            }
        }
        
        public static string SectionDescription_ProfileOrganizer {
            get {
                return ResourceManager.GetString("SectionDescription_ProfileOrganizer", resourceCulture);
            }
        }
        
        public static string SectionDescription_ScannerConfiguration {
            get {
                return ResourceManager.GetString("SectionDescription_ScannerConfiguration", resourceCulture);
            }
        }
        
        public static string SectionDescription_VrsSettings {
            get {
                return ResourceManager.GetString("SectionDescription_VrsSettings", resourceCulture);
            }
        }
        
        public static string Startup_AnotherInstanceRunning {
            get {
                return ResourceManager.GetString("Startup_AnotherInstanceRunning", resourceCulture);
            }
        }
        
        public static string TechSupportWebSite {
            get {
                return ResourceManager.GetString("TechSupportWebSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon VRSAdministrationConsole {
            get {
                object obj = ResourceManager.GetObject("VRSAdministrationConsole", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string Warning_GaltarixVrsRunning {
            get {
                return ResourceManager.GetString("Warning_GaltarixVrsRunning", resourceCulture);
            }
        }
        
        public static string Warning_RestoreSettings {
            get {
                return ResourceManager.GetString("Warning_RestoreSettings", resourceCulture);
            }
        }
        
        public static string Warning_UserIsNotAdministrator {
            get {
                return ResourceManager.GetString("Warning_UserIsNotAdministrator", resourceCulture);
            }
        }
    }
}
