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
    public static class C001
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
                foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    else if (inSection && line.IndexOf('=') > 0 && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(line.IndexOf('=') + 1).Trim();
                }
                return "(NONE)";
            }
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
                    string line = lines[i].Trim();
                    if (!(line.StartsWith("[") && line.EndsWith("]"))) continue;
                    if (start >= 0) { end = i; break; }
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase)) start = i;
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
                    for (int i = start + 1; i < end; i++)
                    {
                        string line = lines[i];
                        if (line.IndexOf('=') > 0 && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase)) { found = i; break; }
                    }
                    if (value == null) { if (found >= 0) lines.RemoveAt(found); }
                    else if (found >= 0) lines[found] = key + "=" + value;
                    else lines.Insert(end, key + "=" + value);
                }
                File.WriteAllLines(path, lines, new UTF8Encoding(false));
            }
        }
    }
}
