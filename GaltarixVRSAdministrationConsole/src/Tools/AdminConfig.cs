using System;
using System.IO;
using System.Xml.Serialization;

namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// The user's console settings, kept as XML in the user's application data folder.
  /// </summary>
  public class AdminConfig
  {
    private string m_LastUsedTheme = string.Empty;
    private string m_LastUsedState = string.Empty;

    /// <summary>The skin name last chosen.</summary>
    public string LastUsedTheme
    {
      get { return m_LastUsedTheme; }
      set { m_LastUsedTheme = value; }
    }

    /// <summary>The name of the section open when the console last closed.</summary>
    public string LastUsedState
    {
      get { return m_LastUsedState; }
      set { m_LastUsedState = value; }
    }

    public static string ConfigFile
    {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Galtarix", "Vrs", "AdminConfig.xml"); }
    }

    /// <summary>
    /// The saved settings, or the defaults when none are saved.
    /// </summary>
    public static AdminConfig Load()
    {
      if (!File.Exists(ConfigFile))
      {
        return new AdminConfig();
      }
      using (FileStream stream = File.OpenRead(ConfigFile))
      {
        return (AdminConfig)new XmlSerializer(typeof(AdminConfig)).Deserialize(stream);
      }
    }

    public void Save()
    {
      Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
      using (FileStream stream = File.Create(ConfigFile))
      {
        new XmlSerializer(typeof(AdminConfig)).Serialize(stream, this);
      }
    }
  }
}
