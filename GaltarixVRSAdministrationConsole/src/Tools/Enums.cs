namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// The store's Software\Galtarix\VirtualRescan InstallType, as VRSInstallUtil -GaltarixReg writes it.
  /// </summary>
  public enum InstallationType
  {
    Standalone,
    Server,
    Workstation
  }

  /// <summary>
  /// Who started the console: the command line (Standalone, PROC_DLL, VRSAdminUtility) or a host.
  /// </summary>
  public enum StartupSource
  {
    Standalone,
    PROC_DLL,
    VRSAdminUtility,
    CaptureSS,
    CaptureSSCombined,
    Capture,
    File,
    AddScanner,
    ScannerConsole,
    AlertListener
  }

  /// <summary>
  /// The console's sections. The names are saved as the last used section.
  /// </summary>
  public enum AdminConsolePanel
  {
    AboutBox,
    AutoProfile,
    DeviceHealth,
    LicenseInstaller,
    Preferences,
    ProfileManager,
    ScannerConfig,
    Exceptions
  }

  /// <summary>
  /// Help topics; each name is its topic in the help file.
  /// </summary>
  public enum HelpID
  {
    btnVrsAdminConsoleHelp,
    btnAboutBoxrHelp,
    btnAutoProfilingHelp,
    btnDeviceHealthHelp,
    btnActivateLicenseHelp,
    btnPreferencesHelp,
    btnProfileManagerHelp,
    btnScannerConfigHelp,
    btnSourcesHelp,
    btnPropertiesHelp,
    btnVrsToolsHelp
  }
}
