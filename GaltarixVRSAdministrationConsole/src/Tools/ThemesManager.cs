/*
 * Holds the current theme name in one lazily created instance. LoadTheme only records the name,
 * storing null as empty, so CurrentTheme never returns null.
 */
using System;

namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// Keeps the theme the console draws with.
  /// </summary>
  public class ThemesManager
  {
    private static ThemesManager m_Instance = null;
    private string m_CurrentTheme = string.Empty;

    public static ThemesManager GetInstance()
    {
      if (m_Instance == null)
      {
        m_Instance = new ThemesManager();
      }
      return m_Instance;
    }

    public string CurrentTheme
    {
      get { return m_CurrentTheme; }
    }

    public void LoadTheme(string themeName)
    {
      m_CurrentTheme = themeName ?? string.Empty;
    }
  }
}
