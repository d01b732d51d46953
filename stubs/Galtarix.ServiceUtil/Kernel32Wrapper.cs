// Stand-in for the vendor's service utility library (Galtarix.ServiceUtil): the kernel32 private-profile
// (INI file) calls, done in managed code with the same rules (section and key names match without regard to case).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Galtarix.ServiceUtil
{
    public static class Kernel32Wrapper
    {
        /// <summary>The key's value in the section (a pair of enclosing quotes dropped), or defaultValue when absent.</summary>
        public static string ReadIniValue(string section, string key, string file, string defaultValue)
        {
            List<string> lines = ReadLines(file);
            int start, end;
            if (FindSection(lines, section, out start, out end))
            {
                int index = FindKey(lines, key, start, end);
                if (index >= 0)
                {
                    string value = lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
                    if (value.Length > 1 && value[0] == value[value.Length - 1] && (value[0] == '"' || value[0] == '\''))
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    return value;
                }
            }
            return defaultValue;
        }

        /// <summary>Writes key=value into the section, creating the file, its folders and the section as needed; a null value deletes the key.</summary>
        public static void WriteIniStringValue(string section, string key, string value, string file)
        {
            List<string> lines = ReadLines(file);
            int start, end;
            if (!FindSection(lines, section, out start, out end))
            {
                if (value == null)
                {
                    return;
                }
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int index = FindKey(lines, key, start, end);
                if (index >= 0 && value == null)
                {
                    lines.RemoveAt(index);
                }
                else if (index >= 0)
                {
                    lines[index] = key + "=" + value;
                }
                else if (value != null)
                {
                    int last = end;
                    while (last > start && lines[last - 1].Trim().Length == 0)
                    {
                        last--;
                    }
                    lines.Insert(last, key + "=" + value);
                }
                else
                {
                    return;
                }
            }
            // Missing folders are created here, where the kernel32 profile call fails instead. The
            // file is always written as UTF-8 without a byte order mark, while kernel32 writes a
            // new file in the ANSI code page.
            string folder = Path.GetDirectoryName(Path.GetFullPath(file));
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, string.Join("\r\n", lines) + "\r\n", new UTF8Encoding(false));
        }

        /// <summary>The section's key=value lines, or null when the section is missing or empty.</summary>
        public static string[] ReadIniKeyValuePairs(string section, string file)
        {
            List<string> lines = ReadLines(file);
            int start, end;
            List<string> pairs = new List<string>();
            if (FindSection(lines, section, out start, out end))
            {
                for (int i = start; i < end; i++)
                {
                    string line = lines[i].Trim();
                    if (line.Length > 0 && line[0] != ';')
                    {
                        pairs.Add(line);
                    }
                }
            }
            return (pairs.Count == 0) ? null : pairs.ToArray();
        }

        private static List<string> ReadLines(string file)
        {
            List<string> lines = new List<string>();
            if (File.Exists(file))
            {
                lines.AddRange(File.ReadAllText(file).Replace("\r\n", "\n").Split('\n'));
                if (lines[lines.Count - 1].Length == 0)
                {
                    lines.RemoveAt(lines.Count - 1);
                }
            }
            return lines;
        }

        // start: the first line after the section's header; end: the next header or the end of the file.
        private static bool FindSection(List<string> lines, string section, out int start, out int end)
        {
            start = end = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (!line.StartsWith("["))
                {
                    continue;
                }
                if (start >= 0)
                {
                    end = i;
                    return true;
                }
                int close = line.IndexOf(']');
                string name = (close < 0) ? line.Substring(1) : line.Substring(1, close - 1);
                if (string.Equals(name.Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    start = i + 1;
                }
            }
            end = lines.Count;
            return start >= 0;
        }

        private static int FindKey(List<string> lines, string key, int start, int end)
        {
            for (int i = start; i < end; i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && !lines[i].TrimStart().StartsWith(";") && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
