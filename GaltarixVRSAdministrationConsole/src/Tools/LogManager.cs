/*
 * Keeps one lazily created logger that appends one line per call to a file in the temp folder. The
 * line holds the local time, the sender's type name and the text. Exceptions are written with
 * their full ToString text.
 */
using System;
using System.IO;

namespace Galtarix.VRS.Administration.Console.Tools
{
  /// <summary>
  /// Appends to GaltarixVRSAdministrationConsole.log in the temp folder.
  /// </summary>
  public class LogManager
  {
    private static LogManager m_Instance = null;
    private readonly string m_LogFile = Path.Combine(Path.GetTempPath(), "GaltarixVRSAdministrationConsole.log");

    public static LogManager GetInstance()
    {
      if (m_Instance == null)
      {
        m_Instance = new LogManager();
      }
      return m_Instance;
    }

    public void Log(object sender, string message)
    {
      Write(sender, message);
    }

    public void Log(object sender, Exception exception)
    {
      Write(sender, exception.ToString());
    }

    private void Write(object sender, string text)
    {
      // A null sender gives an empty source name, which leaves "time : text".
      string source = (sender == null) ? string.Empty : sender.GetType().Name;
      // The lock keeps concurrent calls on this instance from interleaving their appends.
      lock (this)
      {
        File.AppendAllText(m_LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}", DateTime.Now, source, text, Environment.NewLine));
      }
    }
  }
}
