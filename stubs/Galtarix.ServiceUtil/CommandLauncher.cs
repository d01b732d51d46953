// Stand-in for the vendor's service utility library (Galtarix.ServiceUtil): runs a program and waits for it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Galtarix.ServiceUtil
{
    public class CommandLauncher : IDisposable
    {
        private readonly string m_exe;
        private readonly string m_workingDir;
        private readonly string m_args;
        private readonly ProcessWindowStyle m_windowStyle;
        private readonly int m_timeoutMs;
        private Process m_process;

        public CommandLauncher(string exe, string workingDir, string args, ProcessWindowStyle windowStyle, int timeoutMs)
        {
            m_exe = exe;
            m_workingDir = workingDir;
            m_args = args;
            m_windowStyle = windowStyle;
            m_timeoutMs = timeoutMs;
        }

        /// <summary>Starts the program without a shell and waits up to the time-out (past it the program is killed).
        /// done: it ended in time with exit code 0. errorMessage: its error output, or why it failed. Returns its exit code (-1 when it did not end).</summary>
        public int LaunchCommand(ref string errorMessage, ref bool done)
        {
            done = false;
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(FindPath(m_exe), m_args ?? string.Empty);
                info.UseShellExecute = false;
                info.WorkingDirectory = FindPath(m_workingDir) ?? string.Empty;
                info.WindowStyle = m_windowStyle;
                info.CreateNoWindow = (m_windowStyle == ProcessWindowStyle.Hidden);
                info.RedirectStandardError = true;
                info.RedirectStandardOutput = true;
                m_process = Process.Start(info);
                m_process.OutputDataReceived += (s, e) => { };
                m_process.BeginOutputReadLine();
                System.Threading.Tasks.Task<string> stdErr = m_process.StandardError.ReadToEndAsync();
                if (!m_process.WaitForExit(m_timeoutMs))
                {
                    m_process.Kill();
                    errorMessage = string.Format("{0} did not end within {1} ms and was stopped.", m_exe, m_timeoutMs);
                    return -1;
                }
                m_process.WaitForExit();
                errorMessage = stdErr.Result;
                done = (m_process.ExitCode == 0);
                return m_process.ExitCode;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return -1;
            }
        }

        // The path as Windows finds it: each name matched without regard to case.
        private static string FindPath(string path)
        {
            if (string.IsNullOrEmpty(path) || File.Exists(path) || Directory.Exists(path))
            {
                return path;
            }
            string folder = FindPath(Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            string match = Directory.Exists(folder) ? Directory.GetFileSystemEntries(folder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)) : null;
            return match ?? Path.Combine(folder ?? string.Empty, name);
        }

        public void Dispose()
        {
            if (m_process != null)
            {
                m_process.Dispose();
                m_process = null;
            }
        }
    }
}
