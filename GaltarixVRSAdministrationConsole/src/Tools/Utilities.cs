using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// Message boxes and the installation's settings, read from the configuration store that
  /// VRSInstallUtil -GaltarixReg writes.
  /// </summary>
  public static class Utilities
  {
    /// <summary>
    /// Called by the profile manager when the host's settings have changed.
    /// </summary>
    public delegate void SettingsUpdateDelegate();

    public enum eAppState
    {
      NotRunning,
      Running,
      Ending,
      Exception
    }

    private const string c_StorePrefix = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\";
    internal const string c_regKeyCondor = @"Software\Galtarix\Condor";
    internal const string c_regKeyHelpPath = @"Software\Galtarix\Condor\V1.0\HelpPath";
    internal const string c_regKeyVirtualRescan = @"Software\Galtarix\VirtualRescan";
    private const string c_regKeyCaptureHost = @"SOFTWARE\Galtarix\Capture";

    private static bool m_KCInstalled = false;

    #region Message boxes
    public static void ShowInformation(IWin32Window owner, string text, string caption)
    {
      MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static void ShowError(IWin32Window owner, string text, string caption)
    {
      MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void ShowError(string text, string caption)
    {
      MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void ShowWarning(IWin32Window owner, string text, string caption)
    {
      MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public static DialogResult ShowWarningWithCancel(IWin32Window owner, string text, string caption)
    {
      return MessageBox.Show(owner, text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
    }

    public static DialogResult AskQuestion(IWin32Window owner, string text, string caption, MessageBoxDefaultButton defaultButton)
    {
      return MessageBox.Show(owner, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
    }

    public static DialogResult AskQuestion(string text, string caption, MessageBoxDefaultButton defaultButton)
    {
      return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
    }
    #endregion

    /// <summary>
    /// Gives the button a one-line tooltip; an empty text removes it.
    /// </summary>
    public static void SetSuperTip(SimpleButton button, string text)
    {
      if (string.IsNullOrEmpty(text))
      {
        button.SuperTip = null;
        return;
      }
      SuperToolTip superTip = new SuperToolTip();
      ToolTipItem item = new ToolTipItem();
      item.Text = text;
      superTip.Items.Add(item);
      button.SuperTip = superTip;
    }

    /// <summary>
    /// A value of the store under HKEY_LOCAL_MACHINE; "" when it is missing.
    /// </summary>
    internal static string ReadStore(string key, string name)
    {
      string value;
      KfxConfigIO.KCIOConfigParam.GetConfigParamStr(c_StorePrefix + key, name, out value);
      return value ?? string.Empty;
    }

    internal static void WriteStore(string key, string name, string value)
    {
      KfxConfigIO.KCIOConfigParam.SetConfigParamStr(c_StorePrefix + key, name, value);
    }

    /// <summary>The installed build's version.</summary>
    public static string GetVersionInfo()
    {
      return ReadStore(c_regKeyCondor, "Version");
    }

    /// <summary>The default scanner, set by the scanner configuration.</summary>
    public static string GetScannerID()
    {
      return ReadStore(c_regKeyVirtualRescan, "DefaultScanner");
    }

    public static void SetScannerID(string scannerName)
    {
      WriteStore(c_regKeyVirtualRescan, "DefaultScanner", scannerName);
    }

    /// <summary>The installation folder, e.g. "C:\Program Files\Galtarix\VRS".</summary>
    public static string InstallationDirectory
    {
      get { return ReadStore(c_regKeyCondor, "Path"); }
    }

    /// <summary>Where a Server or Standalone installation keeps the shared elements.</summary>
    public static string SharedLocalFolder
    {
      get { return ReadStore(c_regKeyVirtualRescan, "SharedElementFolder"); }
    }

    /// <summary>The server a Workstation installation takes the shared elements from.</summary>
    public static string SharedElementServer
    {
      get { return ReadStore(c_regKeyVirtualRescan, "SharedElementServer"); }
    }

    /// <summary>
    /// The store's install type; a missing or unknown one counts as Standalone.
    /// </summary>
    public static InstallationType GetInstallationType()
    {
      string installType = ReadStore(c_regKeyVirtualRescan, "InstallType");
      foreach (InstallationType type in Enum.GetValues(typeof(InstallationType)))
      {
        if (string.Equals(installType, type.ToString(), StringComparison.OrdinalIgnoreCase))
        {
          return type;
        }
      }
      return InstallationType.Standalone;
    }

    /// <summary>
    /// Looks up whether the capture host is installed; IsKCInstalled then tells.
    /// </summary>
    public static void KCInstalled()
    {
      using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_regKeyCaptureHost))
      {
        m_KCInstalled = (key != null);
      }
    }

    public static bool IsKCInstalled
    {
      get { return m_KCInstalled; }
    }

    /// <summary>
    /// True while another process runs code from the installation's bin folder. The processes
    /// whose modules can't be read (System, Idle) and the debugger's are skipped.
    /// </summary>
    public static bool IsVrsActive()
    {
      string installDir = InstallationDirectory;
      if (string.IsNullOrEmpty(installDir))
      {
        return false;
      }
      string binDir = System.IO.Path.Combine(installDir, "bin");
      int ownId = Process.GetCurrentProcess().Id;
      foreach (Process process in Process.GetProcesses())
      {
        try
        {
          string name = process.ProcessName;
          if (process.Id == ownId || name == AdminConsoleUtils.c_System || name == AdminConsoleUtils.c_Idle
              || name == AdminConsoleUtils.c_IdleVista || name == AdminConsoleUtils.c_devenv)
          {
            continue;
          }
          foreach (ProcessModule module in process.Modules)
          {
            if (module.FileName.StartsWith(binDir, StringComparison.OrdinalIgnoreCase))
            {
              return true;
            }
          }
        }
        catch (Exception)
        {
          // The process ended or its modules can't be read.
        }
      }
      return false;
    }

    /// <summary>
    /// Reads the access policy: DisableAll turns off the sections that change the installation,
    /// DisablePublish the publishing of profiles. False when the policy can't be read.
    /// </summary>
    public static bool CheckVRSAccess(ref bool disableAll, ref bool disablePublish)
    {
      try
      {
        disableAll = ReadStore(c_regKeyVirtualRescan, "DisableAll") == "1";
        disablePublish = ReadStore(c_regKeyVirtualRescan, "DisablePublish") == "1";
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// The console's state as the last run left it in the store.
    /// </summary>
    public static eAppState GetAppState()
    {
      string state = ReadStore(c_regKeyVirtualRescan, "AdminConsoleState");
      foreach (eAppState value in Enum.GetValues(typeof(eAppState)))
      {
        if (state == value.ToString())
        {
          return value;
        }
      }
      return eAppState.NotRunning;
    }

    public static void SetAppState(eAppState state)
    {
      WriteStore(c_regKeyVirtualRescan, "AdminConsoleState", state.ToString());
    }
  }
}
