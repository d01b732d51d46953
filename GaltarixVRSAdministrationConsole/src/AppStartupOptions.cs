/*
 * Records how the console was started and what it should do. The data either comes from the
 * process's argument array or from a host that passes settings objects, a parent window, a theme
 * and, in one form, a settings-update callback. Each constructor sets Source plus only the flags
 * and objects it deals with. Everything else keeps its field default. Only Source can be changed
 * afterwards. VACInvoker.Run reads these flags to choose between a modal dialog, a silent
 * deactivate or scanner setup, and the full main window.
 */
using System;
using Galtarix.VRS.Administration.Console.Tools;

namespace Galtarix.VRS.Administration.Console
{
  public class AppStartupOptions
  {
    /// <summary>
    /// Standalone stays in effect when no argument is given or the option word is not recognised.
    /// </summary>
    private StartupSource m_StartupSource = StartupSource.Standalone;

    public StartupSource Source
    {
      get { return m_StartupSource; }
      set { m_StartupSource = value; }
    }
    
    private bool m_Activate = false;
    private bool m_Deactivate = false;
    private bool m_Scanner = false;
    private string m_DefaultScanner = string.Empty;
    private bool m_ProfileManager = false;
    private bool m_VRSExceptions = false;
    private bool m_VRSAdminUtility = false;

    private TRAPSETTINGSLib.TrapSet m_TrapSettings = null;
    private System.Windows.Forms.IWin32Window m_ParentWindow = null;
    private Galtarix.VRS.Administration.Console.Tools.Utilities.SettingsUpdateDelegate m_SettingsUpdateMethod = null;

    private string m_CurrentTheme = string.Empty;

    public bool Activate
    {
      get { return m_Activate; }
    }
    public bool Deactivate
    {
      get { return m_Deactivate; }
    }
    public bool Scanner
    {
      get { return m_Scanner; }
    }
    public string DefaultScanner
    {
      get { return m_DefaultScanner; }
    }
    public bool ProfileManager
    {
      get { return m_ProfileManager; }
    }
    public bool VRSExceptions
    {
      get { return m_VRSExceptions; }
    }

    private CONDORCENTRALLib.ICondorAll m_CondorSettings = null;
    public CONDORCENTRALLib.ICondorAll CondorSettings
    {
      get { return m_CondorSettings; }
    }

    public TRAPSETTINGSLib.TrapSet TrapSettings
    {
      get { return m_TrapSettings; }
    }
    public System.Windows.Forms.IWin32Window ParentWindow
    {
      get { return m_ParentWindow; }
    }
    public string CurrentTheme
    {
      get { return m_CurrentTheme; }
    }
    public Galtarix.VRS.Administration.Console.Tools.Utilities.SettingsUpdateDelegate SettingsUpdateMethod
    {
      get { return m_SettingsUpdateMethod; }
    }
    public bool VRSAdminUtility
    {
        get { return m_VRSAdminUtility; }
    }

    // Command line options case-insensitively are:
    //    activate
    //    deactivate
    //    scanner <scanner name>
    //    admin
    public AppStartupOptions(string[] parameters)
    {
      m_StartupSource = StartupSource.Standalone;
      // Index 0 is skipped, so the array is expected to hold the program path there. Only index 1
      // is read as the option, and index 2 only as the scanner name.
      if (parameters.Length > 1)
      {
        string param = parameters[1];
        // Examples: "/activate" splits to ["", "activate"] and "activate" to ["activate"]. "a-b"
        // splits to ["a", "b"], so the next line picks "b".
        string[] splitParam = param.Split(new char[2]{'/', '-'});

        // A single piece means there was no separator. Otherwise the piece after the first
        // separator is the option, and any further pieces are ignored.
        string paramOption = (splitParam.Length == 1 ? splitParam[0] : splitParam[1]);

        if (paramOption.Equals(AdminConsoleUtils.c_clpActivate, StringComparison.InvariantCultureIgnoreCase))
        {
          m_Activate = true;
          m_StartupSource = StartupSource.PROC_DLL;
        }
        else if (paramOption.Equals(AdminConsoleUtils.c_clpDeactivate, StringComparison.InvariantCultureIgnoreCase))
        {
          m_Deactivate = true;
          m_StartupSource = StartupSource.PROC_DLL;
        }
        else if (paramOption.Equals(AdminConsoleUtils.c_clpScanner, StringComparison.InvariantCultureIgnoreCase))
        {
          m_Scanner = true;
          m_StartupSource = StartupSource.PROC_DLL;
          // "scanner" with no name leaves DefaultScanner empty. Run then opens the main window
          // instead of configuring the scanner silently.
          m_DefaultScanner = (parameters.Length > 2 ? parameters[2] : string.Empty);
        }
        else if (paramOption.Equals(AdminConsoleUtils.c_clpAdmin, StringComparison.InvariantCultureIgnoreCase))
        {
            m_VRSAdminUtility = true;
            // "admin" gets its own source instead of PROC_DLL and sets no other flag.
            m_StartupSource = StartupSource.VRSAdminUtility;
        }
      }
    }

    public AppStartupOptions(CONDORCENTRALLib.ICondorAll condorSettings, System.Windows.Forms.IWin32Window parentWindow, string currentTheme, Galtarix.VRS.Administration.Console.Tools.Utilities.SettingsUpdateDelegate settingsUpdateMethod)
    {
      m_StartupSource = StartupSource.CaptureSS;
      // With null condorSettings no flag is set, so Run treats this like a plain start and opens
      // the main window.
      m_ProfileManager = (condorSettings != null);
      m_CondorSettings = condorSettings;
      m_ParentWindow = parentWindow;
      m_CurrentTheme = currentTheme;
      m_SettingsUpdateMethod = settingsUpdateMethod;
    }

    /// <summary>
    /// This form takes no settings-update callback, so SettingsUpdateMethod stays null.
    /// </summary>
    public AppStartupOptions(TRAPSETTINGSLib.TrapSet trapSettings, System.Windows.Forms.IWin32Window parentWindow, string currentTheme)
    {
      m_StartupSource = StartupSource.CaptureSS;
      m_VRSExceptions = (trapSettings != null);
      m_TrapSettings = trapSettings;
      m_ParentWindow = parentWindow;
      m_CurrentTheme = currentTheme;
    }

    public AppStartupOptions(CONDORCENTRALLib.ICondorAll condorSettings, TRAPSETTINGSLib.TrapSet trapSettings, System.Windows.Forms.IWin32Window parentWindow, string currentTheme)
    {
      // ProfileManager and VRSExceptions can both be true here. Each one depends only on whether
      // its own settings object is non-null.
      m_StartupSource = StartupSource.CaptureSSCombined;
      m_CondorSettings = condorSettings;
      m_TrapSettings = trapSettings;
      m_ParentWindow = parentWindow;
      m_CurrentTheme = currentTheme;
      m_ProfileManager = (condorSettings != null);
      m_VRSExceptions = (trapSettings != null);
    }

  }
}
