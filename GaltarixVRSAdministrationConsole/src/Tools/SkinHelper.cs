using System;

namespace Galtarix.VRS.Administration.Console.Tools
{
  public class SkinHelper
  {
    private static SkinHelper m_Instance = null;

    public static SkinHelper GetInstance()
    {
      if (m_Instance == null)
      {
        m_Instance = new SkinHelper();
      }
      return m_Instance;
    }

    /// <summary>
    /// The user's last theme, else the OEM default theme once the OEM resources exist, else "".
    /// </summary>
    public string GetLastUsedThemeName()
    {
      string themeName = AdminConfig.Load().LastUsedTheme;
      if (string.IsNullOrEmpty(themeName) && OEMResourceManager.m_OEMResourceManager != null)
      {
        themeName = OEMResourceManager.m_OEMResourceManager.DefaultThemeName;
      }
      return themeName;
    }
  }
}
