using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WebCam
{
    /// <summary>
    /// INI file access and the service address. Camera threads write clip INIs while the UI reads
    /// others, so each call reads or rewrites its file whole under one lock.
    /// </summary>
    public static class IniFile
    {
        private static readonly object iniLock = new object();

        /// <summary>The service API base, from Config.ini [SERVER] URL, without a trailing slash.</summary>
        public static string urlstr = ServerUrl();

        private static string ServerUrl()
        {
            string url = _iniGet("SERVER", "URL", Application.StartupPath + "\\Config.ini");
            return (url == "(NONE)" || url == "" ? "https://www.belmevex.co.kr/" : url).TrimEnd('/');
        }

        /// <summary>Returns the value of key in section, or "(NONE)" when the file, section or key is absent.</summary>
        public static string _iniGet(string section, string key, string path)
        {
            lock (iniLock)
            {
                if (!File.Exists(path)) return "(NONE)";
                bool inSection = false;
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string name = SectionOf(line);
                    if (name != null)
                        inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                    else if (inSection && IsKey(line, key))
                        return line.Substring(line.IndexOf('=') + 1).Trim();
                }
                return "(NONE)";
            }
        }

        /// <summary>The section name of a "[name]" line, or null for any other line.</summary>
        private static string SectionOf(string line)
        {
            line = line.Trim();
            return line.StartsWith("[") && line.EndsWith("]") ? line.Substring(1, line.Length - 2).Trim() : null;
        }

        /// <summary>Whether the line is "key=value" for this key.</summary>
        private static bool IsKey(string line, string key)
        {
            int eq = line.IndexOf('=');
            return eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Sets key in section to value. A null key removes the whole section, a null value the key.</summary>
        public static void _iniWrite(string section, string key, string value, string path)
        {
            lock (iniLock)
            {
                var lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8) : new string[0]);
                int start = -1, end = lines.Count;
                for (int i = 0; i < lines.Count; i++)
                {
                    string name = SectionOf(lines[i]);
                    if (name == null) continue;
                    if (start >= 0) { end = i; break; }
                    if (string.Equals(name, section, StringComparison.OrdinalIgnoreCase)) start = i;
                }
                if (key == null)
                {
                    if (start >= 0) lines.RemoveRange(start, end - start);
                }
                else
                {
                    if (start < 0)
                    {
                        if (value == null) return;
                        lines.Add("[" + section + "]");
                        start = lines.Count - 1;
                        end = lines.Count;
                    }
                    int found = -1;
                    for (int i = start + 1; i < end && found < 0; i++)
                        if (IsKey(lines[i], key)) found = i;
                    if (value == null) { if (found >= 0) lines.RemoveAt(found); }
                    else if (found >= 0) lines[found] = key + "=" + value;
                    else lines.Insert(end, key + "=" + value);
                }
                File.WriteAllLines(path, lines, new UTF8Encoding(false));
            }
        }
    }
}
