using System;
using System.IO;

namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// Where the shared elements (profiles, training data) come from: a Server or Standalone
  /// installation keeps them in its shared local folder, a Workstation takes them from the shared
  /// element server's share.
  /// </summary>
  public class VRSRepositoryServiceProxy
  {
    private static VRSRepositoryServiceProxy m_Instance = null;
    private string m_SharedFolder = null;

    public static VRSRepositoryServiceProxy CreateInstance()
    {
      m_Instance = new VRSRepositoryServiceProxy();
      return m_Instance;
    }

    public static VRSRepositoryServiceProxy GetInstance()
    {
      return m_Instance;
    }

    public void Initialize(InstallationType installType)
    {
      if (installType == InstallationType.Workstation)
      {
        string server = Utilities.SharedElementServer;
        m_SharedFolder = string.IsNullOrEmpty(server) ? string.Empty : @"\\" + server + @"\VrsShared";
      }
      else
      {
        m_SharedFolder = Utilities.SharedLocalFolder;
      }
    }

    /// <summary>
    /// Copies the files of the shared folder's subFolder into destFolder, replacing those there,
    /// and returns how many it copied (0 when the shared folder has no such subfolder). Throws
    /// before Initialize and after Terminate.
    /// </summary>
    public int Download(string subFolder, string destFolder)
    {
      if (m_SharedFolder == null)
      {
        throw new InvalidOperationException("The repository service proxy is not initialized.");
      }
      string sourceFolder = Path.Combine(m_SharedFolder, subFolder);
      if (string.IsNullOrEmpty(m_SharedFolder) || !Directory.Exists(sourceFolder))
      {
        return 0;
      }
      Directory.CreateDirectory(destFolder);
      int count = 0;
      foreach (string file in Directory.GetFiles(sourceFolder))
      {
        File.Copy(file, Path.Combine(destFolder, Path.GetFileName(file)), true);
        count++;
      }
      return count;
    }

    public void Terminate()
    {
      m_SharedFolder = null;
    }
  }
}
