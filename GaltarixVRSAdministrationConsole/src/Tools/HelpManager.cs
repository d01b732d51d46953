using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.VRS.Administration.Console.Properties;

namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// Opens the console's help file (in the store's Condor\V1.0\HelpPath folder) at a section's
  /// topic.
  /// </summary>
  public class HelpManager
  {
    private static HelpManager m_Instance = null;
    private string m_HelpFile = string.Empty;

    public static HelpManager CreateInstance()
    {
      m_Instance = new HelpManager();
      return m_Instance;
    }

    public static HelpManager GetInstance()
    {
      return m_Instance ?? CreateInstance();
    }

    /// <summary>
    /// The help file carries the application's name: "NAME.chm".
    /// </summary>
    public void Initialize(OEMResourceManager oemResourceManager)
    {
      string helpFolder = Utilities.ReadStore(Utilities.c_regKeyHelpPath, "Default");
      m_HelpFile = Path.Combine(helpFolder, oemResourceManager.ApplicationName + ".chm");
    }

    /// <summary>
    /// Throws FileNotFoundException when the help file is missing.
    /// </summary>
    public void ShowHelp(HelpID helpID)
    {
      if (!File.Exists(m_HelpFile))
      {
        throw new FileNotFoundException(string.Format(Resources.Error_CannotOpenFile, m_HelpFile), m_HelpFile);
      }
      Help.ShowHelp(null, m_HelpFile, HelpNavigator.Topic, helpID.ToString() + ".htm");
    }
  }
}
