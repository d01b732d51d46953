/*
 * Command-line helper for an installer: Main takes a switch from args[0], runs at most one
 * matching static task method, and appends a trace to VRSInstallUtil.log in the temp folder. The
 * tasks cover several jobs: register event log sources, copy registry settings into the
 * configuration store written through KfxConfigIO, and save license server settings. Others add or
 * remove an SNMP extension-agent entry, install, start or uninstall services with the runtime's
 * InstallUtil.exe, set version and OEM data, carry values over from a backed-up GaltarixReg.xml,
 * and track component XML files in Updates.ini. Several tasks find the installation through the
 * Path value of the c_regKeySoftware_Galtarix_Condor key under HKLM. The StreamWriter opened by
 * Main is passed down as an optional log, so every method that writes to it checks it for null
 * first. Tasks return 0 or a negative c_err code, which Main logs and then replaces with 0 as the
 * process exit code.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Security.Principal;
using Galtarix.SAL.Client;
using Galtarix.SAL;
using Galtarix.ServiceUtil;
using System.Threading;

namespace VRSInstallUtil
{
    /// <summary>
    /// Holds every task as a static method plus the constants they share. There are no mutable
    /// static fields, so a run carries state only through locals, the registry, the configuration
    /// store, INI files and the log writer that Main passes down.
    /// </summary>
    class Program
    {
        /// <summary>
        /// constants 
        /// </summary>
        public const string c_regKeySoftware_Galtarix = @"Software\Galtarix";
        /// <summary>
        /// Same key as c_regKeySoftware_Galtarix but under WOW6432Node, which is where a 32-bit
        /// process's view of HKLM\Software is stored on 64-bit Windows.
        /// </summary>
        public const string c_regKeySoftware_Galtarix_64bit = @"Software\WOW6432Node\Galtarix";
        public const string c_regKeySoftware_Galtarix_Condor = @"Software\Galtarix\Condor";
        /// <summary>
        /// SetupGaltarixRegXML writes only the Default value of this key and the HelpPath key
        /// below: the bin folder of the install directory for this one, and the Vrs\Help folder
        /// under CommonApplicationData for HelpPath.
        /// </summary>
        public const string c_regKeySoftware_Galtarix_Condor_V10_ErrPath = @"Software\Galtarix\Condor\V1.0\ErrorAppPath";
        public const string c_regKeySoftware_Galtarix_Condor_V10_HelpPath = @"Software\Galtarix\Condor\V1.0\HelpPath";
        public const string c_regKeySoftware_Galtarix_VRSServer = @"Software\Galtarix\VRS Server";
        public const string c_regKeySoftware_Galtarix_GaltarixExpress = @"Software\Galtarix\Galtarix Express";
        public const string c_regKeySoftware_Galtarix_VirtualReScan = @"Software\Galtarix\VirtualRescan";
        public const string c_regKeySoftware_GaltarixImgProd_VirtualReScan = @"Software\Galtarix Image Products\VirtualReScan";
        /// <summary>
        /// RegisterDevHealth and UnregisterDevHealth use the Vista path when the OS major version
        /// is 6 or higher and this XP path otherwise. The two layouts also differ in how the entry
        /// is named.
        /// </summary>
        public const string c_regKeySystem_SNMP_ExtensionAgents_XP = @"System\CurrentControlSet\Services\SNMP\Parameters\ExtensionAgents";
        public const string c_regKeySystem_SNMP_ExtensionAgents_Vista = @"System\CurrentControlSet\Control\SNMP\Parameters\ExtensionAgents";
        /// <summary>
        /// This path is the data stored in the ExtensionAgents entry. On the older layout the entry
        /// is recognised by comparing value data with this text. On the newer layout it is
        /// recognised by the value name c_kfxdhmib.
        /// </summary>
        public const string c_regKeySoftware_Galtarix_DeviceHealth_CurrentVersion = @"SOFTWARE\Galtarix\DeviceHealth\CurrentVersion";
        public const string c_HKEY_LOCAL_MACHINE = "HKEY_LOCAL_MACHINE";
        public const string c_Path = "Path";
        public const string c_Version = "Version";
        public const string c_GaltarixVersion = "GaltarixVersion";
        /// <summary>
        /// c_Product_Code, with a space, is the value name read from the Condor registry key.
        /// c_ProductCode is the value name written into the configuration store under the
        /// VirtualReScan key.
        /// </summary>
        public const string c_Product_Code = "Product Code";
        public const string c_ApplicationPath = "ApplicationPath";
        public const string c_InstallDirectory = "InstallDirectory";
        public const string c_ProductCode = "ProductCode";
        public const string c_Default = "Default";
        public const string c_InstallType = "InstallType";
        public const string c_OriginalInstallType = "OriginalInstallType";
        public const string c_SharedElementServer = "SharedElementServer";
        public const string c_SharedElementFolder = "SharedElementFolder";
        /// <summary>
        /// Value name of the ExtensionAgents entry on the newer layout. The older layout gives the
        /// entry a numeric name instead, one higher than the largest existing name.
        /// </summary>
        public const string c_kfxdhmib = "kfxdhmib";
        /// <summary>
        /// Joined to the runtime directory that Main obtains, so the InstallUtil.exe that is
        /// launched belongs to the .NET runtime executing this tool.
        /// </summary>
        public const string c_InstallUtil = "InstallUtil.exe";
        /// <summary>
        /// The following registry root key is used by OEM installations
        /// to read the install type, etc.
        /// </summary>
        public const string c_regKey_OEM_INSTALL_SPECIAL_KEY = @"Software\Galtarix\Condor\{C9580181-2D4D-4544-B56E-8819334E8906}";
        public const string c_BuildType = "BuildType";
        /// <summary>
        /// Install types accepted by the -GaltarixReg switch. Main and SetupGaltarixRegXML both
        /// compare them case-insensitively, so "server" and "SERVER" select the Server branch.
        /// </summary>
        public const string c_Workstation = "Workstation";
        public const string c_Server = "Server";
        public const string c_Standalone = "Standalone";
        /// <summary>
        /// Display names passed to SetLicenseName for slots 27, 28 and 29 in
        /// StoreLicenseServerName.
        /// </summary>
        public const string c_GaltarixVRSEliteforDesktop = "Galtarix VRS Elite for Desktop";
        public const string c_GaltarixVRSEliteforWorkgroup = "Galtarix VRS Elite for Workgroup";
        public const string c_GaltarixVRSEliteforProduction = "Galtarix VRS Elite for Production";
        /// <summary>
        /// Event log sources. SetupGaltarixEventLogs recreates all seven of them in the log named
        /// by c_Application.
        /// </summary>
        public const string c_GALTARIX_SAL = "GALTARIX-SAL";
        public const string c_VRS_SAL = "VRS-SAL";
        public const string c_VRS_LIC = "Galtarix VRS Licensing";
        public const string c_VRS_REG = "Galtarix VRS Registration";
        public const string c_VRS_REP = "Galtarix VRS Repository";
        public const string c_VRS_VAC = "Galtarix VRS Administration Console";
        public const string c_VRS_DH = "Galtarix VRS Device Health";
        public const string c_Application = "Application";

        /// <summary>
        /// error codes
        /// </summary>
        public const int c_errSuccess = 0;
        /// <summary>
        /// Also the initial value of errCode in Main. A switch that is not recognised, or that
        /// comes with too few arguments, is therefore logged as -1.
        /// </summary>
        public const int c_errInvalidArgs = -1;
        public const int c_errSetupGaltarixRegXML = -2;
        public const int c_errStoreLicenseServerName = -3;
        public const int c_errDevHealthNoSNMP = -4;
        public const int c_errDevHealthCantStopSNMP = -5;
        public const int c_errDevHealthCantStartSNMP = -6;
        public const int c_errDevHealthRegAccessDenied = -7;
        public const int c_errVrsRepositoryServerInstall = -8;
        public const int c_errVrsRepositoryServerStart = -9;
        /// <summary>
        /// Returned both for failed uninstalls in UninstallServices and for failed installs in
        /// InstallVRSRepository and InstallVRSKsalService.
        /// </summary>
        public const int c_errServiceUninstall = -10;
        public const int c_errCannotReadInstallerBuildKey = -11;
        public const int c_errSetOEMLicenseBuildTypeNotFound = -12;
        public const int c_errAlreadyExists = -13;
        public const int c_errNewerUpdateExists = -14;
        /// <summary>
        /// Also returned by AddDefaultKsalToGAC when the vrsutil.exe launch reports failure.
        /// </summary>
        public const int c_errVrsKsalServerInstall = -15;


        /// <summary>
        /// DLL imports
        /// </summary>
        [DllImport("KLCi.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.ApplicationDirectory)]
        public static extern int KLCi_install_VRS();

        /// <summary>
        /// EntryPoint names the symbol exported by KAdminServices.dll, so the C# name of this
        /// import and the next two differs from the export name. KAdminServices.dll is searched for
        /// in this assembly's directory, while KLCi.dll above is searched for in the application
        /// directory.
        /// </summary>
        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_SetOEMName")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern void KAdminServices_SetOEMName(String strOEMName);

        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_EULAAccepted")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern void KAdminServices_EULAAccepted();

        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_MigrateRegistryKeys")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern void KAdminServices_MigrateRegistryKeys();

        /// <summary>
        /// set up Galtarix event logs
        /// </summary>
        private static void SetupGaltarixEventLogs(StreamWriter oLogWriter = null)
        {
            // All seven sources are recreated even when they already exist. A failure on one
            // source is logged inside SetupEventLog and does not stop the remaining calls.
            SetupEventLog(c_GALTARIX_SAL, c_Application, true, oLogWriter);
            SetupEventLog(c_VRS_SAL, c_Application, true, oLogWriter);
            SetupEventLog(c_VRS_LIC, c_Application, true, oLogWriter);
            SetupEventLog(c_VRS_REG, c_Application, true, oLogWriter);
            SetupEventLog(c_VRS_REP, c_Application, true, oLogWriter);
            SetupEventLog(c_VRS_VAC, c_Application, true, oLogWriter);
            SetupEventLog(c_VRS_DH, c_Application, true, oLogWriter);
        }
        /// <summary>
        /// Removes strSource if it is registered and, when bCreate is true, registers it again
        /// under strLogName. Removing it first also moves a source that was registered under a
        /// different log. Any exception is written to oLogWriter when one is given and otherwise
        /// dropped, so the caller cannot tell success from failure.
        /// </summary>
        private static void SetupEventLog(string  strSource,  
                                          string  strLogName, 
                                          bool    bCreate = true, 
                                          StreamWriter oLogWriter = null)
        {
            try
            {
                if (EventLog.SourceExists(strSource))
                {
                    // Remove the source if it exists in order to set up the most up-to-date version
                    // Retrieve the name of the Log that the source belongs to.
                    String oldLogName = EventLog.LogNameFromSourceName(strSource, ".");
                    // The "." passed above names the local computer. The delete has to come before
                    // the create because EventLog.CreateEventSource throws for a source that
                    // already exists.
                    EventLog.DeleteEventSource(strSource);
                }

                if (bCreate)
                {
                    EventLog.CreateEventSource(strSource, strLogName);
                }

            }
            catch (Exception ex)
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("SetupEventLog: failed to setup event log source {0}. {1}", strSource, ex.Message));
                }
            }
        }

        /// <summary>
        /// set up GaltarixReg.xml for the build
        /// </summary>
        /// <param name="InstallType">Workstation, Server or Standalone</param>
        /// <param name="SharedElementInfo">path or server name</param>
        /// <returns>c_errSuccess if no error</returns>
        private static int SetupGaltarixRegXML(string       InstallType, 
                                            string       SharedElementInfo,
                                            StreamWriter oLogWriter = null)
        {
            // Only registry reads happen here. Every write below goes to the configuration store
            // through KfxConfigIO, not to the registry.
            RegistryKey keyPath = Registry.LocalMachine.OpenSubKey(c_regKeySoftware_Galtarix_Condor);
            // The Condor key and all three values must exist. Otherwise nothing is written and
            // c_errSetupGaltarixRegXML is returned.
            if (keyPath == null)
            {
                return c_errSetupGaltarixRegXML;
            }

            // The informational version of this executable's assembly becomes the GaltarixVersion
            // value. An assembly without that attribute writes an empty string.
            Attribute attrib = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyInformationalVersionAttribute));
            String GaltarixVersion = (attrib == null) ? "" : (attrib as AssemblyInformationalVersionAttribute).InformationalVersion;

            // Obtain the install directory of the main build
            // e.g., "c:\Program Files (x86)\Galtarix\VRS"
            string strInstallDir = (String)keyPath.GetValue(c_Path);
            // Obtain the product code of the main build
            string strProductCode = (String)keyPath.GetValue(c_Product_Code);
            // Obtain the version of the main build
            string strVersion = (String)keyPath.GetValue(c_Version);
            // GetValue returns null for a missing value, and the cast keeps that null. The check
            // below then reports the failure after the key is already closed.
            keyPath.Close();

            // Make sure all registry settings were read
            if ((strInstallDir == null) || (strProductCode == null) || (strVersion == null))
            {
                return c_errSetupGaltarixRegXML;
            }

            // Get all Galtarix Registry settings for the application
            string strValue        = Path.Combine(strInstallDir, "bin");
            string CommonAppData   = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string strHelpFilePath = string.Format(@"{0}\Galtarix\Vrs\Help", CommonAppData);
            // Prefix that turns a registry path into a key of the configuration store. For
            // example, c_regKeySoftware_Galtarix_Condor becomes this prefix followed by
            // "Software\Galtarix\Condor".
            string strXmlRegPrefix = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\";

            // The writes happen one by one and are not rolled back. If a later call throws, the
            // earlier values stay in the store while the method returns c_errSetupGaltarixRegXML.
            try
            {
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_GaltarixImgProd_VirtualReScan,
                                                              c_InstallDirectory,
                                                              strInstallDir);
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_GaltarixImgProd_VirtualReScan,
                                                              c_ProductCode,
                                                              strProductCode);

                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_Condor_V10_ErrPath, 
                                                              c_Default,
                                                              strValue);
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_Condor_V10_HelpPath,
                                                              c_Default,
                                                              strHelpFilePath);
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_Condor,
                                                              c_Version,
                                                              strVersion);
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_Condor,
                                                              c_GaltarixVersion,
                                                              GaltarixVersion);
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_Condor,
                                                              c_Path,
                                                              strInstallDir);


                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_VirtualReScan,
                                                              c_InstallDirectory,
                                                              strInstallDir);
                // InstallType and OriginalInstallType both receive the same argument here, so a
                // later change of one of them starts from equal values.
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_VirtualReScan,
                                                              c_InstallType,
                                                              InstallType);
                KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_VirtualReScan,
                                                              c_OriginalInstallType,
                                                              InstallType);
                // SharedElementServer is written only for Workstation, and SharedElementFolder only
                // for Server or Standalone, matched case-insensitively as Main does.
                if (StringExts.Compare(InstallType, c_Workstation, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_VirtualReScan,
                                                                  c_SharedElementServer,
                                                                  SharedElementInfo);
                }
                else if ((StringExts.Compare(InstallType, c_Server, StringComparison.OrdinalIgnoreCase) == 0) ||
                         (StringExts.Compare(InstallType, c_Standalone, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    KfxConfigIO.KCIOConfigParam.SetConfigParamStr(strXmlRegPrefix + c_regKeySoftware_Galtarix_VirtualReScan,
                                                                  c_SharedElementFolder,
                                                                  SharedElementInfo);
                }
            }
            catch (Exception)
            {
                return c_errSetupGaltarixRegXML;
            }
            return c_errSuccess;
        }

        /// <summary>
        /// Store server name used by license server (Server or Standalone)
        /// </summary>
        /// <param name="strInstalType">Workstation, Server or Standalone</param>
        /// <returns>c_errSuccess if no error</returns>
        private static int StoreLicenseServerName(string        strServerName, 
                                                  string        strPortNumber, 
                                                  string        strSalInstalled, 
                                                  string        strInstalType,
                                                  StreamWriter  oLogWriter = null)
        {
            // Starts as the failure code and becomes c_errSuccess only when every call in one
            // round completes without an exception.
            int errStoreLicenseServerName = c_errStoreLicenseServerName;
            int iCurrentTry = 0;
            // Default number of tries is 5 tries with about one second between tries.
            int maxOfTries = 5;
            // Determine port number for license server. Default is 3581.
            // NOTE: Parse returns 0 if string cannot be parsed.
            int iPortNumber = 3581;
            // TryParse sets iPortNumber to 0 whenever it fails, including for a null port when the
            // switch was absent, so the 3581 initializer never survives. The default is applied
            // later for any port of 0 or below. Examples: "abc" or a missing port gives 0 and then
            // 3581, "-5" gives 3581, and "4000" stays 4000.
            bool bParseResult = int.TryParse(strPortNumber, out iPortNumber);
            if (!bParseResult)
            {
                iPortNumber = 0;
            }

            if (oLogWriter != null)
            {
                // strSalInstalled and strInstalType are only logged here. They take no part in the
                // license setup below.
                oLogWriter.WriteLine(string.Format("StoreLicenseServerName: {0}, {1}, {2}, {3}",
                                                    strServerName,
                                                    iPortNumber,
                                                    strSalInstalled,
                                                    strInstalType));
            }

            // start timer
            Stopwatch timer = new Stopwatch();
            // Runs up to maxOfTries rounds. A continue inside a do-while jumps to the loop
            // condition, and the using block disposes the client before each new round. Example:
            // four generic failures followed by a success sleep four times and return
            // c_errSuccess. Five generic failures return the error after the fifth round, without
            // a final sleep.
            do
            {
                if (!timer.IsRunning)
                {
                    timer.Start();
                }

                // If one try fails, we will re-try up to five times with around one second between calls
                ++iCurrentTry;
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("Trying round {0} of {1}...", iCurrentTry, maxOfTries));
                }

                using (SALicClientSimple salClient = new SALicClientSimple())
                {
                    try
                    {
                        // The saved server list holds only this one entry. Its port falls back to
                        // 3581 when parsing produced 0 or less.
                        SALicServerInfoArray serverInfoArray = new SALicServerInfoArray(30, 300, false, false);
                        serverInfoArray.Add(new SALicServerInfo(strServerName, (iPortNumber > 0) ? iPortNumber : 3581));
                        salClient.SaveServerInfoList(serverInfoArray);

                        // Set license information for VRS
                        salClient.SetLicenseName(27 /*CONDOR_INDEX*/, c_GaltarixVRSEliteforDesktop);
                        salClient.SetLicenseName(28 /*TOWER_INDEX*/,  c_GaltarixVRSEliteforWorkgroup);
                        salClient.SetLicenseName(29 /*STORE_INDEX*/,  c_GaltarixVRSEliteforProduction);

                        // Reached only after the server list and all three license names were
                        // saved. An exception in any of those calls sends the round to the catch
                        // block instead.
                        errStoreLicenseServerName = c_errSuccess;
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine(string.Format("StoreLicenseServerName: Exception occurred {0}.\r\n{1}", ex.Message, ex.StackTrace));
                        }
                        string strMessage = ex.Message;
                        // A message containing "[9001]" or "[7001]" anywhere in its text ends the
                        // loop at once with the error code, without further rounds.
                        if ((strMessage != null) && (strMessage.IndexOf("[9001]") >= 0))
                        {
                            // license info not supported
                            errStoreLicenseServerName = c_errStoreLicenseServerName;
                            break;
                        }
                        else if ((strMessage != null) && (strMessage.IndexOf("[7001]") >= 0))
                        {
                            // license info was allocated - no action needed
                            errStoreLicenseServerName = c_errStoreLicenseServerName;
                            break;
                        }
                        else
                        {
                            // Any other exception is retried after a one-second pause until
                            // maxOfTries rounds have run.
                            if (iCurrentTry < maxOfTries)
                            {
                                Thread.Sleep(1000);
                                continue;
                            }
                            else
                            {
                                errStoreLicenseServerName = c_errStoreLicenseServerName;
                                break;
                            }
                        }
                    }
                }

            } while (iCurrentTry < maxOfTries);

            // stop timer
            timer.Stop();

            // The elapsed time covers every round, including the sleeps. Milliseconds are not
            // zero-padded: 4.05 seconds is logged as "0:0:4.50", so the field after the dot is a
            // count of milliseconds, not a decimal fraction.
            string logMessage = string.Format("StoreLicenseServerName: {0}:{1}:{2}.{3}",
                                                timer.Elapsed.Hours,
                                                timer.Elapsed.Minutes,
                                                timer.Elapsed.Seconds,
                                                timer.Elapsed.Milliseconds);
            if (oLogWriter != null)
            {
                oLogWriter.WriteLine(logMessage);
            }

            return errStoreLicenseServerName;
        }

        /// <summary>
        /// Register DevHealth SNMP monitoring
        /// </summary>
        private static int RegisterDevHealth()
        {
            // Looks for a service named exactly "SNMP". This comparison is case-sensitive, unlike
            // the one in StopService and StartService. If no such service exists, the loop ends
            // and c_errDevHealthNoSNMP is returned.
            foreach (ServiceController sc in ServiceController.GetServices())
            {
                if (sc.ServiceName == "SNMP")
                {
                    string strSnmpExtensionAgentsKeyPath;
                    int iMaxEntry = -1;
                    // Major version 6 or higher selects the newer key and naming scheme, both for
                    // the lookup and for the write below.
                    Boolean IsWinVistaOrUp =Environment.OSVersion.Version.Major >= 6; // Use 6 as a hueristic upgrade program since PBI 29909 indicates we don't supprt winXP
                    if (IsWinVistaOrUp)
                    {
                        strSnmpExtensionAgentsKeyPath = c_regKeySystem_SNMP_ExtensionAgents_Vista;
                    }
                    else
                    {
                        strSnmpExtensionAgentsKeyPath = c_regKeySystem_SNMP_ExtensionAgents_XP;
                    }
                    // Opened writable because an entry may be added. A missing key is reported as
                    // c_errDevHealthNoSNMP even though the service itself exists.
                    RegistryKey extensionAgentsKey = Registry.LocalMachine.OpenSubKey(strSnmpExtensionAgentsKeyPath, true);
                    if (extensionAgentsKey == null)
                    {
                        return c_errDevHealthNoSNMP;
                    }
                    using (extensionAgentsKey)
                    {
                        string[] names = extensionAgentsKey.GetValueNames();
                        // If the entry is already present, the method returns c_errSuccess without
                        // writing anything or restarting SNMP. On the older layout every value
                        // name is also parsed as an integer while searching, to find the highest
                        // one.
                        for (int i = 0; i < names.Length; i++)
                        {
                            string valName = names[i];
                            if (IsWinVistaOrUp)
                            {
                                if (valName == c_kfxdhmib)
                                {
                                    return c_errSuccess;
                                }
                            }
                            else
                            {
                                if ((string)extensionAgentsKey.GetValue(valName) == c_regKeySoftware_Galtarix_DeviceHealth_CurrentVersion)
                                {
                                    return c_errSuccess;
                                }

                                // Set iMaxEntry to the max of the entries in the registry.
                                // This is brittle, since the tool that installs other tools
                                // could change the naming convention of the entries.
                                // But, it will probably work in all cases.
                                iMaxEntry = Math.Max(iMaxEntry, Convert.ToInt32(valName));
                            }
                        }
                        // A refused write, for example when the key cannot be changed, returns
                        // c_errDevHealthRegAccessDenied before the service is touched.
                        try
                        {
                            if (IsWinVistaOrUp)
                            {
                                extensionAgentsKey.SetValue(c_kfxdhmib, c_regKeySoftware_Galtarix_DeviceHealth_CurrentVersion);
                            }
                            else
                            {
                                // Example: existing names "1", "2" and "5" give iMaxEntry 5, so
                                // the new entry is named "6". An empty key leaves -1 and gives
                                // "0".
                                ++iMaxEntry;
                                extensionAgentsKey.SetValue(iMaxEntry.ToString(), c_regKeySoftware_Galtarix_DeviceHealth_CurrentVersion);
                            }
                        }
                        catch (Exception)
                        {
                            return c_errDevHealthRegAccessDenied;
                        }
                    }
                    // SNMP is restarted only when it is running. A stopped service keeps its
                    // state, and the method still returns success. Stop and start each poll every
                    // 100 ms for up to 30 seconds, and the final Refresh decides the result.
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        sc.Stop();
                        DateTime stopTimer = DateTime.Now;
                        stopTimer = stopTimer.AddSeconds(30);
                        while (DateTime.Now < stopTimer)
                        {
                            sc.Refresh();
                            if (sc.Status == ServiceControllerStatus.Stopped)
                            {
                                break;
                            }

                            Thread.Sleep(100);
                        }
                        sc.Refresh();
                        if (sc.Status != ServiceControllerStatus.Stopped)
                        {
                            return c_errDevHealthCantStopSNMP;
                        }
                        // Start is reached only after the service was confirmed stopped. If it
                        // does not reach Running within 30 seconds, c_errDevHealthCantStartSNMP is
                        // returned with the registry entry already in place.
                        sc.Start();
                        stopTimer = DateTime.Now;
                        stopTimer = stopTimer.AddSeconds(30);
                        while (DateTime.Now < stopTimer)
                        {
                            sc.Refresh();
                            if (sc.Status == ServiceControllerStatus.Running)
                            {
                                break;
                            }

                            Thread.Sleep(100);
                        }
                        sc.Refresh();
                        if (sc.Status != ServiceControllerStatus.Running)
                        {
                            return c_errDevHealthCantStartSNMP;
                        }
                    }
                    return c_errSuccess;
                }
            }
            return c_errDevHealthNoSNMP;
        }

        /// <summary>
        /// Unregister DevHealth SNMP monitoring
        /// </summary>
        private static int UnregisterDevHealth()
        {
            // StopService reports through bFoundService whether SNMP exists. It returns true only
            // when this call took the service from Running to Stopped, so a service that was
            // already stopped gives false here and is not started again below.
            bool bFoundService = false;
            bool bStopped = StopService("SNMP", ref bFoundService);
            string strRegSnmpConfigKeyPath;
            if (bFoundService)
            {
                bool bFoundEntry = false;
                string strEntry = "";
                Boolean IsWinVistaOrUp = Environment.OSVersion.Version.Major >= 6; // Use 6 as a hueristic upgrade program since PBI 29909 indicates we don't supprt winXP
                if (IsWinVistaOrUp)
                {
                    strRegSnmpConfigKeyPath = c_regKeySystem_SNMP_ExtensionAgents_Vista;
                }
                else
                {
                    strRegSnmpConfigKeyPath = c_regKeySystem_SNMP_ExtensionAgents_XP;
                }
                // When the key is missing, SNMP is started again only if it was stopped above, so
                // the service keeps the running state it had before.
                RegistryKey extensionAgentsKey = Registry.LocalMachine.OpenSubKey(strRegSnmpConfigKeyPath, true);
                if (extensionAgentsKey == null)
                {
                    if (bStopped)
                    {
                        StartService("SNMP", ref bFoundService);
                    }
                    return c_errDevHealthNoSNMP;
                }
                using (extensionAgentsKey)
                {
                    string[] names = extensionAgentsKey.GetValueNames();
                    // Uses the same matching rule as RegisterDevHealth: the value name c_kfxdhmib
                    // on the newer layout, the value data on the older one. The first match is the
                    // entry that gets deleted.
                    for (int i = 0; i < names.Length; i++)
                    {
                        string valName = names[i];
                        if (IsWinVistaOrUp)
                        {
                            if (valName != c_kfxdhmib)
                            {
                                continue;
                            }
                            bFoundEntry = true;
                            strEntry = valName;
                            break;
                        }
                        else
                        {
                            if ((string)extensionAgentsKey.GetValue(valName) == c_regKeySoftware_Galtarix_DeviceHealth_CurrentVersion)
                            {
                                bFoundEntry = true;
                                strEntry = valName;
                                break;
                            }
                        }
                    }
                    if (bFoundEntry)
                    {
                        // SNMP is restarted only when this call stopped it. If it could not be stopped
                        // (it is not stopped now), the entry is still deleted first, and then
                        // c_errDevHealthCantStopSNMP is returned.
                        bool bMustRestartSnmpSvc = bStopped;
                        // A new ServiceController reads the current status. Example: SNMP was
                        // running but did not stop within 30 seconds, so bStopped is false and the
                        // status is not Stopped, giving true. SNMP that was already stopped before
                        // the call gives false.
                        bool bCantStopSnmpSvc = !bStopped && new ServiceController("SNMP").Status != ServiceControllerStatus.Stopped;
                        try
                        {
                            // If the delete fails, c_errDevHealthRegAccessDenied is returned
                            // before any restart, so an SNMP service stopped by this call stays
                            // stopped.
                            extensionAgentsKey.DeleteValue(strEntry);
                        }
                        catch (Exception)
                        {
                            return c_errDevHealthRegAccessDenied;
                        }
                        if (bCantStopSnmpSvc)
                        {
                            return c_errDevHealthCantStopSNMP;
                        }
                        if (bMustRestartSnmpSvc)
                        {
                            if (!StartService("SNMP", ref bFoundService))
                            {
                                return c_errDevHealthCantStartSNMP;
                            }
                        }
                    }
                    else if (bStopped && !StartService("SNMP", ref bFoundService))
                    {
                        return c_errDevHealthCantStartSNMP;
                    }
                }
            }
            else
            {
                return c_errDevHealthNoSNMP;
            }
            return c_errSuccess;
        }

        /// <summary>
        /// Installs the repository service with InstallUtil.exe from strDotNetFolder and then
        /// starts it. When VRSRepositoryServer.exe is not in the bin folder, the install step is
        /// skipped and only the start is tried. A service that is already registered and running
        /// then still gives success. A missing Condor key or an empty Path returns
        /// c_errVrsRepositoryServerInstall.
        /// </summary>
        private static int InstallVRSRepository(string strDotNetFolder, StreamWriter oLogWriter = null)
        {
            string strInstallPath = String.Empty;
            RegistryKey regkeyGaltarixCondor = Registry.LocalMachine.OpenSubKey(c_regKeySoftware_Galtarix_Condor);
            if (regkeyGaltarixCondor != null)
            {
                using (regkeyGaltarixCondor)
                {
                    strInstallPath = (String)regkeyGaltarixCondor.GetValue(c_Path);
                    if ( !String.IsNullOrEmpty(strInstallPath) )
                    {
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine("ImgCtls: " + strInstallPath);
                        }

                        // Build up the path to installutil.exe that resides in the Framework folder
                        // e.g., Params: C:\Windows\Microsoft.NET\Framework\v4.0.30319 
                        string pathInstallUtil = Path.Combine(strDotNetFolder, c_InstallUtil);

                        // Build up the path to the VRSRepositoryServer file
                        string VrsRepositoryServer = Path.Combine(strInstallPath, @"bin\VRSRepositoryServer.exe");

                        // Required for this to work is that the user who runs this is in the Admin group of the box and that the Repository does not already exist
                        if (File.Exists(VrsRepositoryServer))
                        {
                            string workingDirectory = Path.Combine(strInstallPath, "bin");
                            // The quoted executable path is the only argument, so InstallUtil runs
                            // in install mode. UninstallServices puts "/u" in front of the same
                            // kind of argument.
                            string strArguments = StringExts.PathQuoteSpaces(VrsRepositoryServer);
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine("InstallVRSRepository: strArguments {0}", strArguments);
                            }
                            bool bInstallSuccessful = false;
                            string strErrorMessage  = string.Empty;
                            int exitCode            = 0;
                            // CommandLauncher runs InstallUtil hidden, with bin as the working
                            // directory and a 60000 ms limit. bInstallSuccessful decides the
                            // outcome. The exit code is only written to the log.
                            using (CommandLauncher cmdLauncher = new CommandLauncher(pathInstallUtil,
                                                                                     workingDirectory,
                                                                                     strArguments,
                                                                                     ProcessWindowStyle.Hidden,
                                                                                     60000/*60 seconds*/))
                            {
                                exitCode = cmdLauncher.LaunchCommand(ref strErrorMessage, ref bInstallSuccessful);
                                if (oLogWriter != null)
                                {
                                    oLogWriter.WriteLine("InstallVRSRepository: InstallUtil.exe returned exit code {0}", exitCode);
                                    if (!String.IsNullOrEmpty(strErrorMessage))
                                    {
                                        oLogWriter.WriteLine("InstallVRSRepository: error while installing VRSRepositoryServer\r\n{0}", strErrorMessage);
                                    }
                                }
                            }

                            Thread.Sleep(500);

                            if (!bInstallSuccessful)
                            {
                                if (oLogWriter != null)
                                {
                                    oLogWriter.WriteLine("InstallVRSRepository: error while installing VRSRepositoryServer");
                                }
                                // A failed install returns c_errServiceUninstall and skips both
                                // the temp-file cleanup and the start attempt.
                                return c_errServiceUninstall;
                            }

                            // remove temp install files
                            string strTempLogFilePath = Path.Combine(strInstallPath, @"bin\InstallUtil.InstallLog");
                            // InstallUtil writes these three log and state files into bin next to
                            // the installed executable. They are deleted only after a successful
                            // install.
                            if (File.Exists(strTempLogFilePath))
                            {
                                File.Delete(strTempLogFilePath);
                            }
                            strTempLogFilePath = Path.Combine(strInstallPath, @"bin\VRSRepositoryServer.InstallLog");
                            if (File.Exists(strTempLogFilePath))
                            {
                                File.Delete(strTempLogFilePath);
                            }
                            strTempLogFilePath = Path.Combine(strInstallPath, @"bin\VRSRepositoryServer.InstallState");
                            if (File.Exists(strTempLogFilePath))
                            {
                                File.Delete(strTempLogFilePath);
                            }
                        }

                        {
                            bool bFoundService = false;
                            // StartService matches the name case-insensitively. A service that is
                            // already running counts as started.
                            bool bStartedService = StartService("Galtarix VRS Repository Service", ref bFoundService);
                            // Missing service maps to c_errVrsRepositoryServerInstall. A found
                            // service that could not be started maps to
                            // c_errVrsRepositoryServerStart; one already running is a success.
                            if (!bFoundService)
                            {
                                return c_errVrsRepositoryServerInstall;
                            }
                            else if (!bStartedService)
                            {
                                return c_errVrsRepositoryServerStart;
                            }
                            else
                            {
                                return c_errSuccess;
                            }
                        }
                    }
                }
            }
            return c_errVrsRepositoryServerInstall;
        }


        /// <summary>
        /// Same install sequence as InstallVRSRepository, for KSALicenseService.exe. A missing
        /// executable is only logged and returns c_errSuccess. A service that is found but will not
        /// start is also only logged. A missing Condor key or empty Path returns
        /// c_errVrsKsalServerInstall.
        /// </summary>
        private static int InstallVRSKsalService(string strDotNetFolder, StreamWriter oLogWriter = null)
        {
            // Build up the path to installutil.exe that resides in the Framework folder
            // e.g., Params: C:\Windows\Microsoft.NET\Framework\v4.0.30319 
            string pathInstallUtil = Path.Combine(strDotNetFolder, c_InstallUtil);
            string strInstallPath = String.Empty;
            RegistryKey regkeyGaltarixCondor = Registry.LocalMachine.OpenSubKey(c_regKeySoftware_Galtarix_Condor);
            if (regkeyGaltarixCondor != null)
            {
                using (regkeyGaltarixCondor)
                {
                    strInstallPath = (String)regkeyGaltarixCondor.GetValue(c_Path);
                    if (!String.IsNullOrEmpty(strInstallPath))
                    {
                        // Build up the path to the KSALicenseService file
                        string pathVrsKsalServer = Path.Combine(strInstallPath, @"bin\KSALicenseService.exe");

                        if ( !File.Exists(pathVrsKsalServer))
                        {
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine("InstallVRSKsalService: " + pathVrsKsalServer + " does not exist!");
                                oLogWriter.WriteLine("KSALicenseService.exe has not been installed with this configuration.");
                            }
                            return c_errSuccess;
                        }
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine("InstallVRSKsalService: pathVrsKsalServer=" + pathVrsKsalServer);
                        }

                        {
                            string workingDirectory = Path.Combine(strInstallPath, "bin");
                            string strArguments = StringExts.PathQuoteSpaces(pathVrsKsalServer);
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine("InstallVRSKsalService: strArguments {0}", strArguments);
                            }
                            strArguments = StringExts.PathQuoteSpaces(strArguments);
                            bool bInstallSuccessful = false;
                            string strErrorMessage  = string.Empty;
                            int exitCode            = 0;
                            using (CommandLauncher cmdLauncher = new CommandLauncher(pathInstallUtil, 
                                                                                     workingDirectory, 
                                                                                     strArguments, 
                                                                                     ProcessWindowStyle.Hidden, 
                                                                                     60000/*60 seconds*/))
                            {
                                // As in InstallVRSRepository, only bInstallSuccessful decides the
                                // outcome. The exit code is logged and nothing else.
                                exitCode = cmdLauncher.LaunchCommand(ref strErrorMessage, ref bInstallSuccessful);
                                if (oLogWriter != null)
                                {
                                    oLogWriter.WriteLine("InstallVRSKsalService: InstallUtil.exe returned exit code {0}", exitCode);
                                    if (!String.IsNullOrEmpty(strErrorMessage))
                                    {
                                        oLogWriter.WriteLine("InstallVRSKsalService: error while installing KSALicenseService\r\n{0}", strErrorMessage);
                                    }
                                }
                            }

                            // X-SRFE-1203-Add-delay-Across-64bit-and-SRFE
                            // We have to add a delay to KTM.exe if we use CommandLauncher to install 
                            // KSALicenseService.exe; otherwise, KTM.exe well hang.
                            Thread.Sleep(500);

                            if (!bInstallSuccessful)
                            {
                                if (oLogWriter != null)
                                {
                                    oLogWriter.WriteLine("InstallVRSKsalService: error while installing KSALicenseService");
                                }
                                // A failed install returns c_errServiceUninstall without deleting
                                // the temp files or trying to start the service.
                                return c_errServiceUninstall;
                            }
                            else
                            {
                                string strTempLogFilePath = Path.Combine(strInstallPath, @"bin\KSALicenseService.InstallLog");
                                if (File.Exists(strTempLogFilePath))
                                {
                                    File.Delete(strTempLogFilePath);
                                }
                                strTempLogFilePath = Path.Combine(strInstallPath, @"bin\InstallUtil.InstallLog");
                                if (File.Exists(strTempLogFilePath))
                                {
                                    File.Delete(strTempLogFilePath);
                                }
                                strTempLogFilePath = Path.Combine(strInstallPath, @"bin\KSALicenseService.InstallState");
                                if (File.Exists(strTempLogFilePath))
                                {
                                    File.Delete(strTempLogFilePath);
                                }

                                // X-SRFE-1203-Add-Delay-Across-64bit-and-SRFE
                                // Adding 5-second delay after installing KSALicenseService.exe
                                // to make sure it is ready to start.
                                Thread.Sleep(5000);

                                // X-SRFE-1203-Add-Delay-Across-64bit-and-SRFE
                                bool bFoundService = false;
                                // With the five-second sleeps before and after this call and the
                                // half-second sleep after the launch, a successful run spends at
                                // least 10.5 seconds sleeping.
                                bool bStartedService = StartService("KSALicenseService", ref bFoundService);

                                // X-SRFE-1203-Add-Delay-Across-64bit-and-SRFE
                                // Adding 5-second delay to make sure KSALicenseService is running
                                // before VrsJniBridge (e.g., in vrsutil.exe) connects to it.
                                // Note that if we do not add the delay, VrsJniBridge will set
                                // "KSALicenseService was not found" as its last error string
                                // when it connects to KSALicenseService 100%.
                                Thread.Sleep(5000);
                                if (!bFoundService)
                                {
                                    if (oLogWriter != null)
                                    {
                                        oLogWriter.WriteLine("InstallVRSKsalService: Service KSALicenseService cannot be found.");
                                    }
                                    return c_errVrsKsalServerInstall;
                                }
                                else
                                {
                                    // A service that is found but not running gets one more start
                                    // attempt, without a pause before it. If that also fails, it
                                    // is only logged and the method still returns c_errSuccess.
                                    if (!bStartedService)
                                    {
                                        bStartedService = StartService("KSALicenseService", ref bFoundService);
                                        if (!bStartedService)
                                        {
                                            if (oLogWriter != null)
                                            {
                                                oLogWriter.WriteLine("InstallVRSKsalService: Service KSALicenseService is not running.");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reached after a successful install and at least one start attempt. Every
                        // failure path above has already returned.
                        return c_errSuccess;
                    }
                    else
                    {
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine("InstallVRSKsalService: Path does not exist!");
                        }
                    }
                }
            }
            else
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine("InstallVRSKsalService: Software\\Galtarix\\Condor does not exist!");
                }
            }
            // Reached when the Condor key or its Path value is missing. Each case was logged
            // above.
            return c_errVrsKsalServerInstall;
        }

        /// <summary>
        /// Uninstalls the repository service first. KSALicenseService is uninstalled afterwards,
        /// and only when the registered service runs from this installation's Bin folder. Either
        /// uninstall failing returns c_errServiceUninstall. A missing Condor key returns
        /// c_errSuccess without doing anything.
        /// </summary>
        private static int UninstallServices(string strDotNetFolder, StreamWriter oLogWriter = null)
        {
            // Build up the path to installutil.exe that resides in the Framework folder
            // e.g., Params: C:\Windows\Microsoft.NET\Framework\v4.0.30319 
            string pathInstallUtil = Path.Combine(strDotNetFolder, c_InstallUtil);

            string workingDirectory = String.Empty;
            string strErrorMessage = string.Empty;
            string strArguments = string.Empty;
            bool bDone = false;
            RegistryKey regkeyGaltarixCondor = null;

            regkeyGaltarixCondor = Registry.LocalMachine.OpenSubKey(c_regKeySoftware_Galtarix_Condor);
            if (regkeyGaltarixCondor != null)
            {
                using (regkeyGaltarixCondor)
                {
                    string pathVrsRepositoryServer = (String)regkeyGaltarixCondor.GetValue(c_Path);
                    // pathVrsRepositoryServer holds the Path value, which is the install root.
                    // "C:\App" gives the working directory "C:\App\Bin", and the temp files below
                    // are looked up under "C:\App\bin".
                    workingDirectory = Path.Combine(pathVrsRepositoryServer, @"Bin");

                    // Stop the Repository Service, so no locks on the file while we try to unregister.
                    bool bFoundVrsRepositorySvc = false;
                    // The result of the stop is ignored. The uninstall runs whether the service
                    // stopped, was already stopped or does not exist.
                    StopService("Galtarix VRS Repository Service", ref bFoundVrsRepositorySvc);

                    strArguments = StringExts.PathQuoteSpaces(Path.Combine(workingDirectory, "VRSRepositoryServer.exe"));
                    if (oLogWriter != null)
                    {
                        oLogWriter.WriteLine("UninstallServices: strShortPathSvcApp {0}", strArguments);
                    }

                    // "/u" makes InstallUtil uninstall the services in the given executable. bDone
                    // receives the launcher's success flag, which the check below uses; the exit
                    // code is only logged.
                    string strCmdLine = "/u " + strArguments;
                    int iExitCode = 0;
                    using (CommandLauncher cmdLauncher = new CommandLauncher(pathInstallUtil, 
                                                                             workingDirectory,
                                                                             strCmdLine, 
                                                                             ProcessWindowStyle.Hidden, 
                                                                             30000/*30 seconds*/))
                    {
                        iExitCode = cmdLauncher.LaunchCommand(ref strErrorMessage, ref bDone);
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine("UninstallServices: InstallUtil.exe returned exit code {0}", iExitCode);
                            if (!String.IsNullOrEmpty(strErrorMessage))
                            {
                                oLogWriter.WriteLine("UninstallServices: error while uninstalling Galtarix VRS Repository Service\r\n{0}", strErrorMessage);
                            }
                        }
                    } 

                    if (!bDone) // Don't Ignore Repository uninstall errors.
                    {
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine("UninstallServices: error uninstalling Galtarix VRS Repository Service");
                        }
                        return c_errServiceUninstall;
                    }

                    // Unregister the KSALicenseService

                    string pathSALServer = Path.Combine(workingDirectory, @"KSALicenseService.exe");
                    DirectoryInfo oDirInfoServer = null;
                    FileInfo oFileInfoServer = null;
                    bool bShouldUninstSvc = false; // Only uninstall svc if it's running from the directory we want to uninstall

                    // Find our KSALicenseService path
                    if (File.Exists(pathSALServer))
                    {
                        // oDirInfoServer is the folder of this installation's executable. If
                        // FileInfo throws here, it stays null and the directory comparison below
                        // cannot succeed, so KSALicenseService is left installed.
                        try
                        {
                            oFileInfoServer = new FileInfo(pathSALServer);
                            oDirInfoServer = oFileInfoServer.Directory;

                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine("pathSALServer: {0}", pathSALServer);
                                oLogWriter.WriteLine("oFileInfo.FullName: {0}", oFileInfoServer.FullName);
                            }
                        }
                        catch
                        {
                        }

                        // See if the service we are querying is running from the path we are going to uninstall from
                        {
                            ServiceUtil oServiceUtil = new ServiceUtil();
                            ServiceController oSalSvc = new ServiceController("KSALicenseService");
                            // Only the directory of the PathName returned here is used. When no
                            // service information is returned, bShouldUninstSvc stays false.
                            KfxWin32Service oWin32Svc = oServiceUtil.GetServiceInfo(oSalSvc);

                            if (oWin32Svc != null)
                            {
                                string actualPath = null;
                                try
                                {
                                    oFileInfoServer = new FileInfo(oWin32Svc.PathName); // Fileinfo.ctor trims quotes
                                    actualPath = oFileInfoServer.Directory.FullName;
                                    // The full directory paths are compared case-insensitively, so
                                    // "C:\App\Bin" and "c:\app\bin" match. A service registered
                                    // from another folder does not match and is left installed.
                                    // Any exception in this block also leaves bShouldUninstSvc
                                    // false.
                                    if ((oDirInfoServer != null)
                                        &&
                                        (String.Compare(oDirInfoServer.FullName, actualPath, StringComparison.OrdinalIgnoreCase) == 0)
                                       )
                                    {
                                        bShouldUninstSvc = true;
                                    }
                                    if (oLogWriter != null)
                                    {
                                        oLogWriter.WriteLine("oSalSvc.PathName: {0}", oWin32Svc.PathName);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine("KSALicenseService - bShouldUninstSvc: {0}", bShouldUninstSvc);
                        }
                        if (bShouldUninstSvc)
                        {
                            strArguments = StringExts.PathQuoteSpaces(pathSALServer);
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine("UninstallServices: strShortPathSvcApp {0}", strArguments);
                            }

                            strCmdLine = "/u " + strArguments;

                            // The license service uninstall gets a 180000 ms limit. bDone is
                            // overwritten with the result of this launch.
                            using (CommandLauncher cmdLauncher = new CommandLauncher(pathInstallUtil, 
                                                                                     workingDirectory, 
                                                                                     strCmdLine, 
                                                                                     ProcessWindowStyle.Hidden, 
                                                                                     180000/*180 Secs*/))
                            {
                                iExitCode = cmdLauncher.LaunchCommand(ref strErrorMessage, ref bDone);
                                if (oLogWriter != null)
                                {
                                    oLogWriter.WriteLine("UninstallServices: InstallUtil.exe returned exit code {0}", iExitCode);
                                    if (!String.IsNullOrEmpty(strErrorMessage))
                                    {
                                        oLogWriter.WriteLine("UninstallServices: error while uninstalling Galtarix License Server\r\n{0}", strErrorMessage);
                                    }
                                }
                            } 

                            // remove temp install files
                            string strTempLogFilePath = Path.Combine(pathVrsRepositoryServer, @"bin\KSALicenseService.InstallLog");
                            // Only the two KSALicenseService files are deleted, and this happens
                            // before the success check, so they are removed even when the
                            // uninstall failed.
                            if (File.Exists(strTempLogFilePath))
                            {
                                File.Delete(strTempLogFilePath);
                            }

                            strTempLogFilePath = Path.Combine(pathVrsRepositoryServer, @"bin\KSALicenseService.InstallState");
                            if (File.Exists(strTempLogFilePath))
                            {
                                File.Delete(strTempLogFilePath);
                            }

                            if (!bDone) // Don't Ignore License uninstall errors.
                            {
                                if (oLogWriter != null)
                                {
                                    oLogWriter.WriteLine("UninstallServices: error uninstalling Galtarix License Server");
                                }
                                return c_errServiceUninstall;
                            }
                        }
                    }
                }
            }

            // Also returned when the Condor key is missing, and when KSALicenseService was not
            // uninstalled because its executable is absent or the service runs from another
            // folder.
            return c_errSuccess;
        }

        /// <summary>
        /// The registry migration runs before the license client install. The int returned by
        /// KLCi_install_VRS is passed through unchanged as this task's result code.
        /// </summary>
        private static int SetupLicensing()
        {
            // migrate Galtarix registry keys to shared local machine as needed
            KAdminServices_MigrateRegistryKeys();

            // Setup LicClient for this installation
            return KLCi_install_VRS();
        }

        /// <summary>
        /// Runs vrsutil.exe once to register legacy assemblies and records completion as
        /// LEGACYSAL=1 in the [GAC] section of Updates.ini, so later runs skip the launch. Only a
        /// launch that reports failure returns c_errVrsKsalServerInstall. Exceptions are logged and
        /// c_errSuccess is returned.
        /// </summary>
        private static int AddDefaultKsalToGAC(StreamWriter oLogWriter = null)
        {
            try
            {
                string CommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string strUpdatesConfigFilePath = string.Format(@"{0}\Galtarix\Vrs\Updates.ini", CommonAppData);

                // Determine whether we should install legacy SAL in the GAC
                string strAddToGac = Kernel32Wrapper.ReadIniValue("GAC", "LEGACYSAL", strUpdatesConfigFilePath, "");

                String strInstallPath = string.Empty;
                RegistryKey regkeyGaltarixCondor = Registry.LocalMachine.OpenSubKey(c_regKeySoftware_Galtarix_Condor);
                if (regkeyGaltarixCondor != null)
                {
                    using (regkeyGaltarixCondor)
                    {
                        strInstallPath = (String)regkeyGaltarixCondor.GetValue(c_Path);

                        if (!String.IsNullOrEmpty(strInstallPath))
                        {
                            string strVrsUtilPath = Path.Combine(strInstallPath, @"bin");
                            string pathVrsUtil = Path.Combine(strVrsUtilPath, @"vrsutil.exe");
                            string strArguments = string.Empty;
                            if (File.Exists(pathVrsUtil))
                            {
                                string strErrorMessageRegLegacy = string.Empty;
                                bool bDoneRegLegacy = false;

                                // Check whether we already did the legacy installation by reading the Updates.ini file
                                if (String.IsNullOrEmpty(strAddToGac) || (String.Compare("1", strAddToGac, StringComparison.OrdinalIgnoreCase) != 0))
                                {
                                    // Install legacy SAL to the GAC
                                    strArguments = string.Format("\"{0}\\Application\" /gacutil /registerlegacy", strVrsUtilPath);
                                    // Any LEGACYSAL value other than "1", including a missing one,
                                    // triggers this launch. Example: bin "C:\App\bin" gives the
                                    // arguments "\"C:\App\bin\Application\" /gacutil
                                    // /registerlegacy", run from bin with a 30000 ms limit.
                                    using (CommandLauncher cmdLauncher = new CommandLauncher(
                                        pathVrsUtil,
                                        strVrsUtilPath,
                                        strArguments,
                                        ProcessWindowStyle.Hidden,
                                        30000/*30 seconds*/))
                                    {
                                        cmdLauncher.LaunchCommand(ref strErrorMessageRegLegacy, ref bDoneRegLegacy);
                                        if (!String.IsNullOrEmpty(strErrorMessageRegLegacy) && (oLogWriter != null))
                                        {
                                            oLogWriter.WriteLine("Error while installing legacy SAL assemblies to GAC: " + strErrorMessageRegLegacy);
                                        }

                                        // Terminate the installer if we fail to install in the GAC
                                        if (!bDoneRegLegacy)
                                        {
                                            return c_errVrsKsalServerInstall;
                                        }

                                        // Add in the entry that we already installed legacy SAL in the GAC
                                        if (File.Exists(strUpdatesConfigFilePath))
                                        {
                                            // The read-only flag is cleared first so the INI write
                                            // can change an existing file. A missing file skips
                                            // this step.
                                            SetFileWritable(strUpdatesConfigFilePath);
                                        }
                                        Kernel32Wrapper.WriteIniStringValue("GAC", "LEGACYSAL", "1", strUpdatesConfigFilePath);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("AddDefaultKsalToGAC: Error {0}. {1}", ex.Message, ex.StackTrace));
                }
            }

            return c_errSuccess;
        }
        
        
        /// <summary>
        /// Reads BuildName from the [General] section of Setup.ini under CommonApplicationData and
        /// passes it to KAdminServices_SetOEMName. A missing file, an empty value or "MAIN" in any
        /// letter case sends an empty name. The call is made in every case, and the result is
        /// always c_errSuccess.
        /// </summary>
        private static int OEMInstall()
        { 
            // set OEM information
            string CommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string strSetupConfigFilePath = Path.Combine(CommonAppData, @"Galtarix\Vrs\Setup.ini");

            // read build name
            string strBuildName = string.Empty;
            if (File.Exists(strSetupConfigFilePath))
            {
                // "MAIN" is the default when the key is absent, so a missing key and an explicit
                // MAIN are treated the same way.
                string strBuildNameRaw = Kernel32Wrapper.ReadIniValue("General", "BuildName", strSetupConfigFilePath, "MAIN");
                if (!String.IsNullOrEmpty(strBuildNameRaw))
                {
                    strBuildNameRaw = strBuildNameRaw.Trim();
                }
                if (!String.IsNullOrEmpty(strBuildNameRaw) && (String.Compare("MAIN", strBuildNameRaw, StringComparison.OrdinalIgnoreCase) != 0))
                {
                    try
                    {
                        // The ASCII round trip replaces each non-ASCII character with "?": "Büro"
                        // becomes "B?ro". Plain ASCII names pass through unchanged.
                        byte[] bytesAsciiBuildName = Encoding.ASCII.GetBytes(strBuildNameRaw);
                        strBuildName = Encoding.ASCII.GetString(bytesAsciiBuildName);
                    }
                    catch
                    {
                        strBuildName = string.Empty;
                    }
                }
                else
                {
                    strBuildName = string.Empty;
                }
            }

            // set OEM name
            KAdminServices_SetOEMName(strBuildName);
            
            return c_errSuccess;
        }

        /// <summary>
        /// Write Galtarix Version to the registry
        /// </summary>
        /// <returns>c_errSuccess if no error</returns>
        private static int SetGaltarixVersion()
        {
            Attribute attrib = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyInformationalVersionAttribute));
            String galtarixVersion = (attrib == null) ? "" : (attrib as AssemblyInformationalVersionAttribute).InformationalVersion;
            // The same informational version is written by SetupGaltarixRegXML. An assembly without
            // AssemblyInformationalVersion writes an empty string.
            KfxConfigIO.KCIOConfigParam.SetConfigParamStr(@"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\" + c_regKeySoftware_Galtarix_Condor, c_GaltarixVersion, galtarixVersion);
            return c_errSuccess;
        }

        /// <summary>
        /// Always returns c_errSuccess. Nothing from KAdminServices_EULAAccepted is checked.
        /// </summary>
        private static int SetEULAAccepted()
        {
            KAdminServices_EULAAccepted();
            return c_errSuccess;
        }

        /// <summary>
        /// Rewrites Version in the Condor part of the configuration store by putting szUpdate in
        /// place of everything from the first space on, and keeps the old value as PREVIOUSVERSION.
        /// It requires the c_regKey_OEM_INSTALL_SPECIAL_KEY registry key. It refuses an update that
        /// the current version already contains, and one whose number is not higher than the
        /// current one.
        /// </summary>
        private static int SetUpdateVersion(string szUpdate)
        {
            string szCurVer = "";
            string szNewVer = "";
            string szRegKeyPrefix = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\";

            // Only the update text is upper-cased. The stored version is compared as it is, so it
            // has to hold its suffix in capitals for the Contains check below to match.
            szUpdate = szUpdate.ToUpper();

            // This is checked before the argument, so a missing key returns
            // c_errCannotReadInstallerBuildKey even for an empty update.
            if (Registry.LocalMachine.OpenSubKey(c_regKey_OEM_INSTALL_SPECIAL_KEY) == null)
            {
                return c_errCannotReadInstallerBuildKey;
            }

            if (!string.IsNullOrEmpty(szUpdate))
            {
                KfxConfigIO.KCIOConfigParam.GetConfigParamStr(szRegKeyPrefix + c_regKeySoftware_Galtarix_Condor, c_Version, out szCurVer);
                if (szCurVer.Contains(szUpdate) == false)
                {
                    // Without a space the whole current value is kept and szUpdate is appended.
                    // Example: "6.0" and update " XY3" give "6.0 XY3".
                    int nIndex = szCurVer.IndexOf(' ');
                    if (nIndex < 0)
                    {
                        string szNoFixPack = szCurVer;
                        KfxConfigIO.KCIOConfigParam.SetConfigParamStr(szRegKeyPrefix + c_regKeySoftware_Galtarix_Condor, "PREVIOUSVERSION", szCurVer);
                        szNewVer = szNoFixPack + szUpdate;
                        KfxConfigIO.KCIOConfigParam.SetConfigParamStr(szRegKeyPrefix + c_regKeySoftware_Galtarix_Condor, c_Version, szNewVer);
                    }
                    else
                    {
                        // Substring(3) of the text from the space skips the space and the next two
                        // characters. Example: current "6.0 XY2" and update " XY3" give builds "2"
                        // and "3". Since 2 < 3, Version becomes "6.0 XY3" and PREVIOUSVERSION "6.0
                        // XY2". Update " XY1" returns c_errNewerUpdateExists, while " XY2" was
                        // already caught above as c_errAlreadyExists.
                        string szCurBuild = (szCurVer.Substring(nIndex)).Substring(3);
                        string szNewBuild = (szUpdate).Substring(3);
                        if (Convert.ToInt32(szCurBuild) < Convert.ToInt32(szNewBuild))
                        {
                            string szNoFixPack = szCurVer.Remove(nIndex);
                            KfxConfigIO.KCIOConfigParam.SetConfigParamStr(szRegKeyPrefix + c_regKeySoftware_Galtarix_Condor, "PREVIOUSVERSION", szCurVer);
                            szNewVer = szNoFixPack + szUpdate;
                            KfxConfigIO.KCIOConfigParam.SetConfigParamStr(szRegKeyPrefix + c_regKeySoftware_Galtarix_Condor, c_Version, szNewVer);
                        }
                        else
                        {
                            return c_errNewerUpdateExists;
                        }
                    }
                }
                else
                {
                    return c_errAlreadyExists;
                }
            }
            else
            {
                return c_errInvalidArgs;
            }
            return c_errSuccess;
        }

        #region protected sheared mode/multiple user support
        /// <summary>
        /// call this after installing everything if installer has been run with commandline
        /// parameters to do a Repair/Upgrade
        /// </summary>
        /// <returns>c_errSuccess</returns>
        private static int FinalizeForUpgrade(string       strUpgradeBackupDir, 
                                              string       strDataFolder,
                                              StreamWriter oLogWriter = null)
        {

            // open kofaxreg.xml file of backup for previous version
            string GaltarixRegFilePath = Path.Combine(strUpgradeBackupDir, "GaltarixReg.xml");
            // Copies Value attributes from the backup GaltarixReg.xml into the current one, in two
            // passes. The first covers OEMCODE and OEMSUBCODE under CONDOR, the second the
            // ADMININFO entries listed below. Each pass that finds entries saves the current file,
            // so it may be written twice. The method has no try block, so a file that cannot be
            // read or parsed throws up to Main, whose catch ends the run before the "Returning"
            // log line.
            string strCurrentConfigFilePath = Path.Combine(strDataFolder, "GaltarixReg.xml");
            
            // Migration happens only when both the backup and the current GaltarixReg.xml exist.
            // Otherwise nothing changes and success is returned.
            if (File.Exists(strCurrentConfigFilePath) == true)
            {
                if (File.Exists(GaltarixRegFilePath) == true)
                {
                    using (StreamReader FileReader = new StreamReader(GaltarixRegFilePath))
                    {
                        // get the values to be migrated from old Kofaxreg.xml
                        XmlDocument OldXmlDoc = new XmlDocument();
                        XmlDocument NewXmlDoc = new XmlDocument();

                        // Both documents are fully loaded before any change. The reader for the
                        // current file is closed right after loading, so the later save can write
                        // to that path, while the backup reader stays open until the end.
                        OldXmlDoc.Load(FileReader);

                        // load the current Kofaxreg.xml
                        using (StreamReader CurFileReader = new StreamReader(strCurrentConfigFilePath))
                        {
                            NewXmlDoc.Load(CurFileReader);
                        }

                        // Both namespace managers are created with the prefix "def" that every
                        // XPath below uses.
                        XmlNamespaceManager newNsmgr = XmlUtil.CreateXmlNamespaceManager(NewXmlDoc, "def");
                        XmlNode NewDocElement = NewXmlDoc.DocumentElement;

                        // get OEM info from old Kofaxreg.xml that we need to use for migration
                        StringBuilder XPathBuilder = new StringBuilder();
                        // The XPath "|" union returns the OEMCODE and OEMSUBCODE nodes in one
                        // list, in document order. Nodes missing from the backup are simply absent
                        // from the list.
                        XPathBuilder.Append(@"/def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX/def:CONDOR/def:OEMCODE");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX/def:CONDOR/def:OEMSUBCODE");
                        XmlNamespaceManager oldNsmgr = XmlUtil.CreateXmlNamespaceManager(OldXmlDoc, "def");
                        XmlNode OldDocElement = OldXmlDoc.DocumentElement;
                        // Only OEMCODE and OEMSUBCODE under SOFTWARE/GALTARIX/CONDOR are carried
                        // over from the previous version.
                        XmlNodeList OldConfigFileList = OldDocElement.SelectNodes(XPathBuilder.ToString(), oldNsmgr);

                        if (OldConfigFileList != null && OldConfigFileList.Count > 0)
                        {
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine("FinalizeForUpgrade: Found " + OldConfigFileList.Count.ToString() + " elements from previous version.");
                            }

                            XPathBuilder = new StringBuilder();
                            XPathBuilder.Append(@"/def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE");
                            XmlNodeList NewDocList = NewDocElement.SelectNodes(XPathBuilder.ToString(), newNsmgr);

                            if (NewDocList != null && NewDocList.Count > 0)
                            {
                                // Only the first SOFTWARE node is used, because the document is
                                // saved and the loop left after one pass. Example: an old OEMCODE
                                // with Value "A" sets Value "A" on CONDOR/OEMCODE in the current
                                // document, replacing the previous value.
                                foreach (XmlNode TopNode in NewDocList)
                                {
                                    XmlNode GaltarixNode = XmlUtil.FindChildElementNode(TopNode, "GALTARIX", true);
                                    XmlNode CondorNode = XmlUtil.FindChildElementNode(GaltarixNode, "CONDOR", true);
                                    foreach (XmlNode OldConfigFileNode in OldConfigFileList)
                                    {
                                        if (oLogWriter != null)
                                        {
                                            oLogWriter.WriteLine("FinalizeForUpgrade: " + OldConfigFileNode.Name);
                                        }
                                        XmlNode OldAttributeNode = XmlUtil.FindChildAttributeNode(OldConfigFileNode, "Value", false);
                                        // Old nodes without a Value attribute are skipped, and the
                                        // current value for that name stays unchanged.
                                        if (OldAttributeNode != null)
                                        {
                                            XmlNode CurNode = XmlUtil.FindChildElementNode(CondorNode, OldConfigFileNode.Name, true);
                                            XmlNode CurAttributeNode = XmlUtil.FindChildAttributeNode(CurNode, "Value", true);
                                            CurAttributeNode.Value = OldAttributeNode.Value;
                                        }
                                    }
                                    XmlUtil.SaveXmlDocumentToFile(NewXmlDoc, strCurrentConfigFilePath);
                                    break;
                                }
                            }
                        }

                        // go for Act/Reg info from old Kofaxreg.xml that we need to migrate
                        XPathBuilder = new StringBuilder();
                        // Sixteen ADMININFO entries are joined into one union query. Any of them
                        // that are absent in the backup are not in the result and are not touched
                        // in the current file.
                        XPathBuilder.Append(@"/def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:ACCEPTEDEULA");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:ACTIVATEREMINDERDAYS");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:AFFINITYID");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:ASCENTINSTALL");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:COMPANY");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:EMAIL");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:GRACENOTIFIED");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:LASTACTIVATEREMINDER");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:LICENSEACTION");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:LICENSECODE");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:PARTNUMBER");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:PRODUCTCODE");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:REGISTERED");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:SENDEMAIL");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:SERIALNUMBER");
                        XPathBuilder.Append(@"| /def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE/def:GALTARIX_IMAGE_PRODUCTS/def:VIRTUALRESCAN/def:ADMININFO/def:SKIPREGISTRATION");
                        XmlNodeList ActRegConfigFileList = OldDocElement.SelectNodes(XPathBuilder.ToString(), oldNsmgr);

                        if (ActRegConfigFileList != null && ActRegConfigFileList.Count > 0)
                        {
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine("FinalizeForUpgrade: Found " + ActRegConfigFileList.Count.ToString() + " elements from previous version.");
                            }

                            XPathBuilder = new StringBuilder();
                            XPathBuilder.Append(@"/def:Registry/def:HKEY_LOCAL_MACHINE/def:SOFTWARE");
                            XmlNodeList NewDocList = NewDocElement.SelectNodes(XPathBuilder.ToString(), newNsmgr);
                            XmlNode CurParentNode = null;

                            if (NewDocList != null && NewDocList.Count > 0)
                            {
                                // Same copy-and-save pattern as the CONDOR pass, with ADMININFO
                                // under GALTARIX_IMAGE_PRODUCTS/VIRTUALRESCAN as the target
                                // parent.
                                foreach (XmlNode TopNode in NewDocList)
                                {
                                    XmlNode GaltarixImgNode = XmlUtil.FindChildElementNode(TopNode, "GALTARIX_IMAGE_PRODUCTS", true);
                                    XmlNode VRSNode = XmlUtil.FindChildElementNode(GaltarixImgNode, "VIRTUALRESCAN", true);
                                    CurParentNode = XmlUtil.FindChildElementNode(VRSNode, "ADMININFO", true);
                                    foreach (XmlNode OldConfigFileNode in ActRegConfigFileList)
                                    {
                                        if (oLogWriter != null)
                                        {
                                            oLogWriter.WriteLine("FinalizeForUpgrade: " + OldConfigFileNode.Name);
                                        }
                                        XmlNode OldAttributeNode = XmlUtil.FindChildAttributeNode(OldConfigFileNode, "Value", false);
                                        if (OldAttributeNode != null)
                                        {
                                            XmlNode CurNode = XmlUtil.FindChildElementNode(CurParentNode, OldConfigFileNode.Name, true);
                                            XmlNode CurAttributeNode = XmlUtil.FindChildAttributeNode(CurNode, "Value", true);
                                            CurAttributeNode.Value = OldAttributeNode.Value;
                                        }
                                    }
                                    XmlUtil.SaveXmlDocumentToFile(NewXmlDoc, strCurrentConfigFilePath);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // don't fail installer
            return c_errSuccess;
        }

        /// <summary>
        /// remove cached installer files for KTM product in %windir%\Installer
        /// </summary>
        private static int RemoveCachedInstaller(StreamWriter oLogWriter = null)
        {
            if (oLogWriter != null)
            {
                oLogWriter.WriteLine("RemoveCachedInstaller enter.");
            }

            try
            {
                // Reads the product code under the Condor key, then the InstallSource value of
                // that product's entry under the Windows Uninstall key, and deletes that directory
                // tree. Every failure is logged, and the method returns c_errSuccess.
                string strProductCode = string.Empty;

                // NOTE: We start by reading the product code from HKEY_LOCAL_MACHINE\Software\Galtarix\Condor
                RegistryKey keyPath = Registry.LocalMachine.OpenSubKey(c_regKeySoftware_Galtarix_Condor);
                if (keyPath != null)
                {
                    using (keyPath)
                    {
                        strProductCode = (String)keyPath.GetValue(c_Product_Code);
                    }
                }

                // X-EWF-4830-Remove-cached-installer

                // Get the install source and remove the directory if it exists.
                if (!string.IsNullOrEmpty(strProductCode))
                {
                    // Example: Product Code "{P}" opens
                    // SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{P}. Nothing is deleted
                    // when that key or its InstallSource value is missing.
                    RegistryKey keyProd = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{0}", strProductCode));
                    if (keyProd != null)
                    {
                        using (keyProd)
                        {
                            try
                            {
                                string strDir = (String)keyProd.GetValue("InstallSource");
                                if (!String.IsNullOrEmpty(strDir))
                                {
                                    DeleteDirectory(strDir);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (oLogWriter != null)
                                {
                                    oLogWriter.WriteLine("Error while removing cached installer files: " + ex.Message);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("RemoveCachedInstaller: Error {0}. {1}", ex.Message, ex.StackTrace));
                }
            }

            // don't fail installer because file cannot be removed
            if (oLogWriter != null)
            {
                oLogWriter.WriteLine("RemoveCachedInstaller exit.");
            }
            return c_errSuccess;
        }

        /// <summary>
        /// Utility function to delete a directory, unprotecting files if necessary.
        /// </summary>
        /// <param name="strDir"></param>
        private static void DeleteDirectory(string strDir)
        {
            try
            {
                // Read-only flags on the folder, its files and its subfolders are cleared first,
                // because Directory.Delete with recursive set to true throws on read-only files.
                // Any failure, including a partial delete, is swallowed.
                if ( !String.IsNullOrEmpty(strDir) && Directory.Exists(strDir) )
                {
                    SetDirectoryWritable(strDir);
                    Directory.Delete(strDir, true);
                }
            }
            catch
            {
            }
        }
        #endregion protected sheared mode/multiple user support

        /// <summary>
        /// Utility function to stop a service
        /// </summary>
        static bool StopService(string strSvcName, ref bool bFoundService)
        {
            // Returns true only when the named service was Running and reached Stopped within
            // about 30 seconds, polled every 100 ms. A service that is already stopped, or in any
            // other state, returns false with bFoundService true. An unknown name returns false
            // with bFoundService false. Names are compared case-insensitively.
            bFoundService = false;
            if (String.IsNullOrEmpty(strSvcName))
            {
                return false;
            }
            try
            {
                foreach (ServiceController sc in ServiceController.GetServices())
                {
                    try
                    {
                        if (String.Compare(sc.ServiceName, strSvcName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            bFoundService = true;
                            if (sc.Status == ServiceControllerStatus.Running)
                            {
                                sc.Stop();
                                DateTime stTime = DateTime.Now;
                                stTime = stTime.AddSeconds(30);
                                while (DateTime.Now < stTime)
                                {
                                    sc.Refresh();
                                    if (sc.Status == ServiceControllerStatus.Stopped)
                                    {
                                        break;
                                    }
                                    Thread.Sleep(100);
                                }
                                sc.Refresh();
                                return (sc.Status == ServiceControllerStatus.Stopped);
                            }
                        }
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        // A Win32Exception ends the search with false. Other exceptions for one
                        // service are ignored, and the scan moves on to the next service.
                        return false;
                    }
                    catch (Exception) { } // Ignore errors
                }
            }
            catch { } // Ignore errors
            return false;
        }

        /// <summary>
        /// Utility function to start a service
        /// </summary>
        public static bool StartService(string strSvcName, ref bool bFoundService)
        {
            // Returns true when the named service is already running, or reaches Running within 30
            // seconds of Start. A TimeoutException from WaitForStatus returns false. Other
            // exceptions, such as Start failing, are ignored, and the scan ends with false after
            // the remaining services.
            bFoundService = false;
            if (String.IsNullOrEmpty(strSvcName))
            {
                return false;
            }
            try
            {
                foreach (ServiceController sc in ServiceController.GetServices())
                {
                    try
                    {
                        if (String.Compare(sc.ServiceName, strSvcName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            bFoundService = true;
                            // Start the service if not already running
                            if (sc.Status != ServiceControllerStatus.Running)
                            {
                                sc.Start();
                                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                                return (sc.Status == ServiceControllerStatus.Running);
                            }
                            return true;
                        }
                    }
                    catch (System.ServiceProcess.TimeoutException)
                    {
                        return false;
                    }
                    catch (Exception) { } // Ignore errors
                }
            }
            catch { } // Ignore errors
            return false;
        }

        /// <summary>Main entry point.</summary>
        static int Main(string[] args)
        {
            // Registered first so that an exception thrown outside the try block below is still
            // appended to the log by CurrentDomain_UnhandledException.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            IntPtr hWindowForInstallUtil = Process.GetCurrentProcess().MainWindowHandle;

            // SW-5: check UI level, set window to minimized if not Full/None
            string strUiLevel = GetArgValue("uilevel");
            // A uilevel of "2" hides the window. Any other value, or no uilevel argument,
            // minimizes it.
            if ((strUiLevel != null) &&
                StringExts.Compare(strUiLevel, "2", StringComparison.OrdinalIgnoreCase) == 0)
            {
                User32Wrapper.ShowWindow(hWindowForInstallUtil, User32Wrapper.SW.SW_HIDE);
            }
            else
            {
                // Full UI and no UI modes set window to minimized
                User32Wrapper.ShowWindow(hWindowForInstallUtil, User32Wrapper.SW.SW_MINIMIZE);
            }

            // Get the path to the .NET Framework
            string pathFramework = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();

            // Set the return code to either Success or Error
            int errCode = c_errInvalidArgs;

            string exeVersion = "";
            try
            {
                string execAssemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                exeVersion = FileVersionInfo.GetVersionInfo(execAssemblyPath).FileVersion;
            }
            catch
            {
            }

            FileStream log = null;
            try
            {
                String EnvTemp = Environment.GetEnvironmentVariable("temp");
                // Opened in append mode in the folder named by the temp environment variable. If
                // the file cannot be opened, the catch below ends the run and no task is
                // performed.
                log = new FileStream(Path.Combine(EnvTemp, "VRSInstallUtil.log"), FileMode.Append, FileAccess.Write);
                using (StreamWriter oLogWriter = new StreamWriter(log))
                {
                    oLogWriter.WriteLine(string.Format("VRSInstallUtil.exe [Version {0}]", exeVersion));
                    oLogWriter.WriteLine(DateTime.Now.ToString() + " Begin");
                    for (int i = 0; i < args.Length; i++)
                    {
                        oLogWriter.WriteLine("args[" + i + "]=" + args[i]);
                    }

                    // Determine command line arguments
                    if ((args.Length >= 2) && StringExts.Compare("-GaltarixEventLogs", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Only args[0] chooses the task, and each branch sets a minimum argument
                        // count. Named values such as -installtype:Server are then read by
                        // GetArgValue from the whole command line, so their order does not matter.
                        // This branch needs two arguments even though only the switch is used.
                        SetupGaltarixEventLogs(oLogWriter);
                        errCode = c_errSuccess;
                    }
                    else if ((args.Length >= 3) && (StringExts.Compare("-GaltarixReg", args[0], StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        // An unrecognised install type leaves errCode at c_errInvalidArgs and
                        // writes nothing. Server uses the Vrs\Shared folder under
                        // CommonApplicationData, Workstation the sharedelementserver value (null
                        // if absent), and Standalone an empty string.
                        string InstallType = GetArgValue("installtype");
                        string SharedElementInfo = String.Empty;
                        string strSharedElementServer = GetArgValue("sharedelementserver");

                        if ((InstallType != null) && ((StringExts.Compare(InstallType, c_Standalone, StringComparison.OrdinalIgnoreCase) == 0) ||
                            (StringExts.Compare(InstallType, c_Server, StringComparison.OrdinalIgnoreCase) == 0) ||
                            (StringExts.Compare(InstallType, c_Workstation, StringComparison.OrdinalIgnoreCase) == 0)))
                        {
                            if (StringExts.Compare(InstallType, c_Server, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                // Server (CommonAppData\Galtarix\Vrs\Shared)
                                SharedElementInfo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Galtarix\Vrs\Shared");
                            }
                            else if (StringExts.Compare(InstallType, c_Workstation, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                // Workstation = server name
                                SharedElementInfo = strSharedElementServer;
                            }

                            errCode = SetupGaltarixRegXML(InstallType, SharedElementInfo, oLogWriter);
                        }
                    }
                    else if ((args.Length >= 2) && StringExts.Compare("-LicenseServer", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // A missing server or port arrives as null. StoreLicenseServerName turns a
                        // missing port into 3581.
                        string strServerName = GetArgValue("server");
                        string strPortNumber = GetArgValue("port");
                        string strSalSvcInstalled = GetArgValue("salsvcinstalled");
                        string InstallType = GetArgValue("installtype");
                        errCode = StoreLicenseServerName(strServerName, strPortNumber, strSalSvcInstalled, InstallType, oLogWriter);
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-RegisterDevHealth", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = RegisterDevHealth();
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-UnregisterDevHealth", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = UnregisterDevHealth();
                    }
                    else if ((args.Length >= 1)&& (StringExts.Compare("-InstallVRSRepository", args[0], StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        errCode = InstallVRSRepository(pathFramework, oLogWriter);
                    }
                    else if ((args.Length >= 1) && (StringExts.Compare("-InstallVRSKsalService", args[0], StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        errCode = InstallVRSKsalService(pathFramework, oLogWriter);
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-UninstallServices", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = UninstallServices(pathFramework, oLogWriter);
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-KLCInstall", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = SetupLicensing();
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-OEMInstall", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = OEMInstall();
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-SetGaltarixVersion", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = SetGaltarixVersion();
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-EULAAccepted", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = SetEULAAccepted();
                    }
                    else if ((args.Length >= 2) && StringExts.Compare("-UpdateVersion", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // args[1] is the raw update text, not a name:value pair. SetUpdateVersion
                        // upper-cases it before use.
                        errCode = SetUpdateVersion(args[1]);
                    }
                    else if ((args.Length >= 3) && StringExts.Compare("-FinalizeForUpgrade", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = FinalizeForUpgrade(GetArgValue("UpgradeBackupDir"), GetArgValue("DataFolder"), oLogWriter);
                    }
                    else if ((args.Length >= 1) && StringExts.Compare("-RemoveComponentUpdates", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        errCode = RemoveComponentUpdatesXMLs(oLogWriter);
                    }
                    else if ((args.Length >= 7) && StringExts.Compare("-ComponentInstalled", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Seven arguments are needed: the switch plus patch and xml0 to xml4. An
                        // xml value may still be empty or absent, and ComponentInstalled skips
                        // those.
                        string SPatch = GetArgValue("patch");
                        string sXml0 = GetArgValue("xml0");
                        string sXml1 = GetArgValue("xml1");
                        string sXml2 = GetArgValue("xml2");
                        string sXml3 = GetArgValue("xml3");
                        string sXml4 = GetArgValue("xml4");
                        errCode = ComponentInstalled(SPatch, sXml0, sXml1, sXml2, sXml3, sXml4, oLogWriter);
                    }
                    else if ((args.Length >= 3) && StringExts.Compare("-ComponentUnInstalled", args[0], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string strPatchGuid = GetArgValue("patchguid");
                        errCode = ComponentUnInstalled(strPatchGuid, oLogWriter);
                    }

                    // This line records the real task result. The process exit code returned below
                    // does not carry it.
                    oLogWriter.WriteLine("Returning " + errCode.ToString());
                    oLogWriter.WriteLine(DateTime.Now.ToString() + " End\r\n");
                    oLogWriter.Flush();
                }
            }
            catch
            {
                // Rule 1002: Do not catch general exception types
            }
            finally
            {
                // Disposing the stream again after the StreamWriter has closed it has no further
                // effect. It matters when the writer was never created.
                if (log != null)
                    log.Dispose();
            }

            // SW-5: return success here because the exit code of above is for something else
            if (errCode != c_errSuccess)
            {
                // Any task result, including -1 for an unrecognised switch, becomes exit code 0.
                // The log is the only place the task code is kept.
                errCode = c_errSuccess;
            }

            return errCode;
        }

        /// <summary>
        /// Appends the message and stack trace to the same log file that Main uses. Any error while
        /// opening or writing is swallowed, so the handler itself does not throw.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            if (ex != null)
            {
                FileStream log = null;
                try
                {
                    String EnvTemp = Environment.GetEnvironmentVariable("temp");
                    log = new FileStream(Path.Combine(EnvTemp, "VRSInstallUtil.log"), FileMode.Append, FileAccess.Write);
                    using (StreamWriter oLogWriter = new StreamWriter(log))
                    {
                        oLogWriter.WriteLine(string.Format("UnhandledException: {0}\r\n{1}", ex.Message, ex.StackTrace));
                    }

                }
                catch
                {
                    // Rule 1002: Do not catch general exception types
                }
                finally
                {
                    if (log != null)
                        log.Dispose();
                }
            }
        }

        /// <summary>
        /// Records which XML files an MSP update brought. The MSP's package code, or a new GUID
        /// when it has none, becomes the key prefix in [ComponentUpdates] of Updates.ini, with
        /// suffixes .0 to .4 for the five xml arguments. Example: code P with xml0 "a.xml" and xml2
        /// "b.xml" writes P.0=a.xml and P.2=b.xml. A missing MSP file writes nothing. Errors are
        /// logged, and c_errSuccess is returned.
        /// </summary>
        private static int ComponentInstalled(string strPatchMsp, string strXml0, string strXml1, string strXml2, string strXml3, string strXml4, StreamWriter oLogWriter)
        {
            try
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("ComponentInstalled: {0}, {1}, {2}, {3}, {4}, {5}",
                                                        strPatchMsp, strXml0, strXml1, strXml2, strXml3, strXml4));
                    
                }

                // Register the MSP update file
                if (File.Exists(strPatchMsp))
                {
                    // Extract the package code from the given MSP file
                    string strPackageCode = string.Empty;
                    using (MspUtil mspUtil = new MspUtil(strPatchMsp))
                    {
                        strPackageCode = mspUtil.GetPackageCode();
                    }

                    // If the package code is empty, generate a GUID for the patch.
                    if (string.IsNullOrEmpty(strPackageCode))
                    {
                        strPackageCode = Guid.NewGuid().ToString();
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine("Generated new GUID");
                        }
                    }
                    if (oLogWriter != null)
                    {
                        oLogWriter.WriteLine(string.Format("Patch package GUID: {0}", strPackageCode));
                    }

                    // Save the XML file names to the Updates.ini file based on its package code GUID
                    string CommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    string strUpdatesConfigFilePath = Path.Combine(CommonAppData, @"Galtarix\Vrs\Updates.ini");
                    string strSection = "ComponentUpdates";
                    string strKey = string.Empty;
                    if (!string.IsNullOrEmpty(strXml0))
                    {
                        strKey = string.Format("{0}.0", strPackageCode);
                        Kernel32Wrapper.WriteIniStringValue(strSection, strKey, strXml0, strUpdatesConfigFilePath);
                    }
                    if (!string.IsNullOrEmpty(strXml1))
                    {
                        strKey = string.Format("{0}.1", strPackageCode);
                        Kernel32Wrapper.WriteIniStringValue(strSection, strKey, strXml1, strUpdatesConfigFilePath);
                    }
                    if (!string.IsNullOrEmpty(strXml2))
                    {
                        strKey = string.Format("{0}.2", strPackageCode);
                        Kernel32Wrapper.WriteIniStringValue(strSection, strKey, strXml2, strUpdatesConfigFilePath);
                    }
                    if (!string.IsNullOrEmpty(strXml3))
                    {
                        strKey = string.Format("{0}.3", strPackageCode);
                        Kernel32Wrapper.WriteIniStringValue(strSection, strKey, strXml3, strUpdatesConfigFilePath);
                    }
                    if (!string.IsNullOrEmpty(strXml4))
                    {
                        strKey = string.Format("{0}.4", strPackageCode);
                        Kernel32Wrapper.WriteIniStringValue(strSection, strKey, strXml4, strUpdatesConfigFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("Error: {0}\n{1}", ex.Message, ex.StackTrace));
                }
            }
            return c_errSuccess;
        }

        /// <summary>
        /// Called from MSP uninstaller. Method removes updated XML.
        /// </summary>
        /// <param name="strPatchGuid">The patch GUID that is being uninstalled</param>
        private static int ComponentUnInstalled(string strPatchGuid, StreamWriter oLogWriter)
        {
            // Reverses ComponentInstalled for one package code. For each key P.0 to P.4 present in
            // [ComponentUpdates], it deletes the named file from the Scanner Settings folder under
            // CommonApplicationData and then removes the key. A failure on one key is ignored and
            // the next key is tried. A null or empty GUID does nothing.
            try
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("ComponentUnInstalled: {0}", strPatchGuid));
                }
                if (string.IsNullOrEmpty(strPatchGuid))
                {
                    return c_errSuccess;
                }

                // Find the updates.ini file
                string CommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string strUpdatesConfigFilePath = Path.Combine(CommonAppData, @"Galtarix\Vrs\Updates.ini");
                string strSection = "ComponentUpdates";
                // These are format strings: string.Format puts the GUID in place of {0}, so "P"
                // gives "P.0" to "P.4".
                string[] keyArray = { "{0}.0", "{0}.1", "{0}.2", "{0}.3", "{0}.4" };

                foreach (string keyToUse in keyArray)
                {
                    try
                    {
                        // Figure out the XML file name based on the PackageCode
                        // Each PackageCode can have up to 5 xml files
                        string strXmlFileKey = string.Format(keyToUse, strPatchGuid);
                        string strXmlFile = Kernel32Wrapper.ReadIniValue(strSection, strXmlFileKey, strUpdatesConfigFilePath, "");
                        if (oLogWriter != null)
                        {
                            oLogWriter.WriteLine(string.Format("{0}={1}", strXmlFileKey, strXmlFile));
                        }
                        if (string.IsNullOrEmpty(strXmlFile))
                        {
                            continue;
                        }

                        // Delete the XML file
                        string strXmlFilePath = Path.Combine(CommonAppData, @"Galtarix\Vrs\Scanner Settings");
                        strXmlFilePath = Path.Combine(strXmlFilePath, strXmlFile);
                        if (!string.IsNullOrEmpty(strXmlFile) && File.Exists(strXmlFilePath))
                        {
                            try
                            {
                                SetFileWritable(strXmlFilePath);
                                File.Delete(strXmlFilePath);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine(string.Format("{0} does not exist.", strXmlFilePath));
                            }
                        }

                        // Remove its entry in Updates.ini
                        Kernel32Wrapper.WriteIniStringValue(strSection, strXmlFileKey, null, strUpdatesConfigFilePath);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                if (oLogWriter != null)
                {
                    oLogWriter.WriteLine(string.Format("Error: {0}\n{1}", ex.Message, ex.StackTrace));
                }
            }
            return c_errSuccess;
        }

        // Delete *all* updated XMLs. 
        private static int RemoveComponentUpdatesXMLs(StreamWriter oLogWriter)
        {
            try
            {
                // Deletes every file listed in [ComponentUpdates] of Updates.ini from the Scanner
                // Settings folder, whatever package code it belongs to. The INI entries themselves
                // stay in place, and every error is swallowed.
                string CommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string strUpdatesConfigFilePath = Path.Combine(CommonAppData, @"Galtarix\Vrs\Updates.ini");
                string strSection = "ComponentUpdates";
                string[] props = { "", "" };
                string[] array = Kernel32Wrapper.ReadIniKeyValuePairs(strSection, strUpdatesConfigFilePath);
                if (array != null)
                {
                    foreach (string line in array)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            if (oLogWriter != null)
                            {
                                oLogWriter.WriteLine(line);
                            }
                            // Second item is the XML file
                            props = line.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            // Example: "P.0=a.xml" splits into "P.0" and "a.xml".
                            // RemoveEmptyEntries drops empty pieces, so "P.1=" yields one piece
                            // and is skipped. For a value that itself contains "=", only the text
                            // up to that "=" is used.
                            if ((props != null) && (props.Length >= 2) && (!string.IsNullOrEmpty(props[1])))
                            {
                                // Delete the XML file
                                string strXmlFilePath = Path.Combine(CommonAppData, @"Galtarix\Vrs\Scanner Settings", props[1]);
                                if (File.Exists(strXmlFilePath))
                                {
                                    try
                                    {
                                        SetFileWritable(strXmlFilePath);
                                        File.Delete(strXmlFilePath);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    if (oLogWriter != null)
                                    {
                                        oLogWriter.WriteLine(string.Format("{0} does not exist.", strXmlFilePath));
                                    }
                                }
                            }
                        }
                    } // foreach
                }
            }
            catch
            {
            }
            return c_errSuccess;
        }

        private static string GetArgValue(string strName)
        {
            // Searches the whole process command line, not args, for "-name" or "/name" followed
            // by ":" or "=". A double-quoted value is returned without its quotes; otherwise the
            // value is the text up to the next whitespace. Examples: "-installtype:Server" gives
            // "Server", "/server=\"my host\"" gives "my host", "-port:" gives an empty string, and
            // an absent name gives null. Case is ignored.
            Match m = Regex.Match(Environment.CommandLine, String.Format(@"[-/]{0}[:=](""(?<value>.*?)""|(?<value>\S*))", strName), RegexOptions.IgnoreCase);
            if (m.Success)
            {
                return m.Groups["value"].Value;
            }
            return null;
        }

        /// <summary>
        /// utility to make file writeable
        /// </summary>
        /// <param name="strFileName"></param>
        private static void SetFileWritable(string strFileName)
        {
            // Clears only the ReadOnly flag and keeps the others, so ReadOnly plus Archive becomes
            // Archive. A missing file is left alone.
            if (File.Exists(strFileName))
            {
                // remove the read only attribute
                FileAttributes attributes = FileAttributes.Normal;
                attributes = File.GetAttributes(strFileName);
                attributes = attributes & ~FileAttributes.ReadOnly;
                File.SetAttributes(strFileName, attributes);
            }
        }

        /// <summary>
        /// Clears ReadOnly on the folder itself, on each file in it, and recursively on each
        /// subfolder. DeleteDirectory calls this before its recursive delete.
        /// </summary>
        private static void SetDirectoryWritable(string strDirectory)
        {
            if (Directory.Exists(strDirectory))
            {
                DirectoryInfo di = new DirectoryInfo(strDirectory);
                FileAttributes attributes = FileAttributes.Normal;
                attributes = di.Attributes;
                attributes = attributes & ~FileAttributes.ReadOnly;
                di.Attributes = attributes;

                foreach (FileInfo fi in di.GetFiles())
                {
                    SetFileWritable(fi.FullName);
                }

                foreach (DirectoryInfo subDi in di.GetDirectories())
                {
                    SetDirectoryWritable(subDi.FullName);
                }
            }
        }

    }
}
