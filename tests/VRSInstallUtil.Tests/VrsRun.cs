/*
 * Gives each test an isolated run of VRSInstallUtil.exe in a fresh folder under the system temp
 * path, which holds the process's temp directory, log, event log and Mono registry, all pointed to
 * by environment variables set in Run. SetKey seeds that registry before Run, and Log reads back
 * what the tool wrote. The shared data folder is not isolated, so the constructor snapshots chosen
 * files there and Dispose restores them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using Xunit;

namespace VRSInstallUtil.Tests
{
    /// <summary>One run folder: starts VRSInstallUtil.exe under Mono as the README does, with its own temp,
    /// event log and registry folders; puts back the data folder files it was told to guard.</summary>
    public sealed class VrsRun : IDisposable
    {
        /// <summary>
        /// Machine-wide rather than per run, so anything the tool writes here outlives the run
        /// unless it is guarded.
        /// </summary>
        public static readonly string Data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galtarix", "Vrs");
        public static readonly string ExeDir = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "vrsrun-" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();

        public VrsRun(params string[] guardedDataFiles)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "temp"));
            Directory.CreateDirectory(Data);
            foreach (string name in guardedDataFiles)
            {
                string file = Path.Combine(Data, name);
                // A null entry records that the file was absent, which tells Dispose to delete it
                // rather than rewrite it.
                saved[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
        }

        public string Log
        {
            get
            {
                string file = Path.Combine(Dir, "temp", "VRSInstallUtil.log");
                return File.Exists(file) ? File.ReadAllText(file) : "";
            }
        }

        /// <summary>Writes a key with string values into this run's HKLM (Mono's registry files).</summary>
        public void SetKey(string key, params string[] namesAndValues)
        {
            // Key paths become lower-case folders, so "SOFTWARE\Foo" maps to
            // reg/LocalMachine/software/foo.
            string dir = Path.Combine(Dir, "reg", "LocalMachine", key.ToLowerInvariant().Replace('\\', '/'));
            Directory.CreateDirectory(dir);
            string values = "";
            // Arguments alternate name and value. Each call rewrites values.xml, replacing any
            // values set earlier for the same key.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                values += string.Format("<value name=\"{0}\" type=\"string\">{1}</value>", SecurityElement.Escape(namesAndValues[i]), SecurityElement.Escape(namesAndValues[i + 1]));
            File.WriteAllText(Path.Combine(dir, "values.xml"), "<values>" + values + "</values>");
        }

        /// <summary>Runs one verb; the outcome of the last "Returning N" line of the log, null without one.</summary>
        public int? Run(params string[] args)
        {
            // Only arguments that contain a space are wrapped in quotes.
            var info = new ProcessStartInfo("mono", "VRSInstallUtil.exe " + string.Join(" ", args.Select(a => a.Contains(" ") ? "\"" + a + "\"" : a)))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                WorkingDirectory = ExeDir,
            };
            // The tool writes its log into this temp folder, which is where Log looks for it.
            info.EnvironmentVariables["temp"] = Path.Combine(Dir, "temp");
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(Dir, "eventlog");
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Dir, "reg");
            using (Process process = Process.Start(info))
            {
                // Waits up to two minutes. A timeout fails the test, and a nonzero exit fails it
                // with standard error as the message.
                Assert.True(process.WaitForExit(120000), "VRSInstallUtil.exe did not end");
                Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
            }
            MatchCollection returned = Regex.Matches(Log, @"^Returning (-?\d+)", RegexOptions.Multiline);
            // With the lines "Returning 0" then "Returning -3", the last match wins and gives -3.
            return returned.Count == 0 ? (int?)null : int.Parse(returned[returned.Count - 1].Groups[1].Value);
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, byte[]> file in saved)
            {
                if (file.Value == null)
                    File.Delete(file.Key);
                else
                    File.WriteAllBytes(file.Key, file.Value);
            }
            // Removes the whole run folder, including its log and registry.
            Directory.Delete(Dir, true);
        }
    }
}
