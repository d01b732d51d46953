/*
 * Runs the console with given startup options, guarded by a named mutex so one console runs at a
 * time across processes. Run sets up skinning, waits up to four seconds for the mutex, and then
 * takes one of three paths. It shows AdminDialog modally for host-driven profile or exception
 * editing, or runs a silent deactivate or scanner configuration, or runs the dialog as the main
 * form. Every path that got the mutex ends in Exit, which releases the mutex and records the app
 * state. The return value is SUCCESS, ERROR_ALREADYRUNNING, ERROR_UNKNOWN, or a silent operation's
 * own result code.
 */
using System;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Properties;
using Galtarix.VRS.Administration.Console.Tools;
using System.Threading;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Skins;

namespace Galtarix.VRS.Administration.Console
{
  public class VACInvoker
  {
    public static readonly int SUCCESS = 0;
    public static readonly int ERROR_ALREADYRUNNING = 1;
    public static readonly int ERROR_UNKNOWN = 2;

    private static VACInvoker _instance = null;
    /// <summary>
    /// The mutex is created unowned when the type initialises. Its name is what lets separate
    /// processes share it.
    /// </summary>
    private static Mutex _singleAdminConsoleInstanceMutex = new Mutex(false, "GaltarixVRSAdministrationConsole");

    public static VACInvoker GetInstance()
    {
      // The instance is created on first request, and the same object is returned afterwards.
      if (_instance == null)
      {
        _instance = new VACInvoker();
      }
      return _instance;
    }

    protected VACInvoker()
    {
      ;
    }

    private AppStartupOptions _appStartupOptions;
    public AppStartupOptions AppStartupOptions 
    { 
      get { return _appStartupOptions; }
      internal set { _appStartupOptions = value; }
    }

    private OEMResources _oemResources;
    public OEMResources OEMResources 
    {
      get { return _oemResources; }
      internal set { _oemResources = value; }
    }

    private static bool m_DevXInitialized = false;

    public static void InitDevX(string currentTheme)
    {
      // Only the first call has an effect, so a theme passed to a later Run is ignored.
      if (m_DevXInitialized)
        return;

      m_DevXInitialized = true;

      SkinManager.EnableFormSkins();

      // A null or empty theme falls back to the last theme used.
      string skinName = string.IsNullOrEmpty(currentTheme) ? SkinHelper.GetInstance().GetLastUsedThemeName() : currentTheme;

      ThemesManager.GetInstance().LoadTheme(skinName);

      UserLookAndFeel.Default.SetSkinStyle(skinName);

    }

    void CheckLicense()
    {
    }

    private bool Init()
    {
      LogManager.GetInstance().Log(this, "Init()");
      return true;
    }

    public int Run(AppStartupOptions aso)
    {
      AppStartupOptions = aso;

      InitDevX(aso.CurrentTheme);

      bool gotMutex = false;
      try
      {
        // Returns false if another holder keeps the mutex past four seconds, which leads to the
        // already-running message.
        gotMutex = _singleAdminConsoleInstanceMutex.WaitOne(TimeSpan.FromSeconds(4), false);
      }
      catch (AbandonedMutexException)
      {
        // The wait still gives this thread the mutex that an ended instance left.
        gotMutex = true;
      }
      //Single instance of Admin Console!!!
      if (gotMutex)
      {
        _oemResources = new OEMResources();
        // This host-driven path does not set the Running state, but Exit still records Ending or
        // Exception.
        if (aso.ProfileManager || aso.VRSExceptions) // Shortcut to directly call Profile Manager or VRS Exceptions (as stand-alone mode)
        {
          try
          {
            if (Init()) // Initialize
            {
              AdminDialog viewer = new AdminDialog();
              viewer.StartupOptions = aso;
              viewer.ShowDialog(aso.ParentWindow);
            }
          }
          catch (Exception ex)
          {
            LogManager.GetInstance().Log(this, ex);
            return Exit(ex);
          }

          return Exit(null);
        }
        else
        {
          Utilities.GetAppState();
          Utilities.SetAppState(Utilities.eAppState.Running);

          try
          {
            if (Init()) // Initialize
            {
              AdminDialog aw = new AdminDialog();
              aw.StartupOptions = aso;
              // Activate has no silent branch, so it falls through to the main window. A scanner
              // request without a name does too.
              if (aso.Deactivate || (aso.Scanner && !string.IsNullOrEmpty(aso.DefaultScanner))) // Admin Console is serving a scan package installation request
              {
                int result = SUCCESS;

                if (aw.StartupOptions.Deactivate) // Deactivate & exit
                {
                  result = aw.SilentDeactivate();
                  if (result != SUCCESS)
                  {
                    string msg = string.Format(Galtarix.VRS.Administration.Console.Properties.Resources.Error_InstallerCallDeactivate, result);
                    LogManager.GetInstance().Log(this, new ApplicationException(msg));
                  }
                }
                else if (aw.StartupOptions.Scanner)
                {
                  result = aw.SilentScannerConfigure(aso.DefaultScanner); // Set default scanner & exit
                  if (result != SUCCESS)
                  {
                    string msg = string.Format(Galtarix.VRS.Administration.Console.Properties.Resources.Error_InstallerCallScannerConfig, aso.DefaultScanner, result);
                    LogManager.GetInstance().Log(this, new ApplicationException(msg));
                  }
                }
                // Exit's return value is dropped, so a failed silent call returns its own code
                // instead of SUCCESS.
                Exit(null);
                return result;
              }
              else
              {
                // Blocks until the main form closes. The code at the end of the try block then
                // releases the mutex.
                Application.Run(aw);
              }
            }
            else
            {
              return Exit(null);
            }
          }
          catch (Exception ex)
          {
            LogManager.GetInstance().Log(this, ex);
            return Exit(ex);
          }
          return Exit(null);
        }
      }
      else
      {
        Utilities.ShowError(Properties.Resources.Startup_AnotherInstanceRunning, Properties.Resources.ApplicationName);
        // The mutex was never acquired on this path, so Exit is not called.
        return ERROR_ALREADYRUNNING;
      }

    }

    private int Exit(Exception ex)
    {
      // ReleaseMutex needs the calling thread to own the mutex. Exit must therefore run once, on
      // the thread that acquired it.
      _singleAdminConsoleInstanceMutex.ReleaseMutex();
      if (ex != null)
      {
        Utilities.SetAppState(Utilities.eAppState.Exception);
        return ERROR_UNKNOWN;
      }

      Utilities.SetAppState(Utilities.eAppState.Ending);

      return SUCCESS;
    }

  } // Class VACInvoker
} // Namespace Galtarix.VRS.Administration.Console
