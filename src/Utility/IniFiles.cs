using System;
using System.Collections.Generic;
using System.IO;

namespace Utility
{
    /// <summary>
    /// The instrument's ini file (ApplicationSettings.iniPathInstrument), with the rules of Windows
    /// profile files: names match whatever their case, a missing file, section or key reads as null,
    /// a null key deletes the whole section, and a write creates the file.
    /// </summary>
    public static class IniFiles
    {
        public static string ReadInstrumentIni(string section, string key)
        {
            List<string> lines = load();
            int start = sectionStart(lines, section);
            int line = start < 0 ? -1 : keyLine(lines, start, key);
            return line < 0 ? null : lines[line].Substring(lines[line].IndexOf('=') + 1).Trim();
        }

        public static void WriteInstrumentIni(string section, string key, string value)
        {
            List<string> lines = load();
            int start = sectionStart(lines, section);
            if (key == null)
            {
                if (start >= 0)
                {
                    lines.RemoveRange(start, sectionEnd(lines, start) - start);
                }
            }
            else if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int line = keyLine(lines, start, key);
                if (line < 0)
                {
                    lines.Insert(sectionEnd(lines, start), key + "=" + value);
                }
                else
                {
                    lines[line] = key + "=" + value;
                }
            }
            File.WriteAllLines(ApplicationSettings.iniPathInstrument, lines);
        }

        static List<string> load()
        {
            if (!File.Exists(ApplicationSettings.iniPathInstrument))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(ApplicationSettings.iniPathInstrument));
        }

        /// <summary>
        /// The index of the section's header line, or -1.
        /// </summary>
        static int sectionStart(List<string> lines, string section)
        {
            return lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The index of the line after the section: the next header, or the end of the file.
        /// </summary>
        static int sectionEnd(List<string> lines, int start)
        {
            int end = lines.FindIndex(start + 1, l => l.TrimStart().StartsWith("["));
            return end < 0 ? lines.Count : end;
        }

        static int keyLine(List<string> lines, int start, string key)
        {
            int end = sectionEnd(lines, start);
            for (int i = start + 1; i < end; i++)
            {
                int split = lines[i].IndexOf('=');
                if (split > 0 && string.Equals(lines[i].Substring(0, split).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
