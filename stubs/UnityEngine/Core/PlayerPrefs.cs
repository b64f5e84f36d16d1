// Stand-in for UnityEngine.PlayerPrefs (engine not available here): int and string values
// by key, written to a text file on every change so a later process reads what an earlier one set.
// File: $UNITY_STANDIN_PLAYERPREFS, else ~/.local/share/unity-standin/playerprefs.txt; one
// "<i|s><TAB>key<TAB>value" line per key, with \\, \t, \n and \r escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Unity's PlayerPrefs also has GetFloat, SetFloat, HasKey, DeleteKey and Save; this stub keeps
    /// only ints and strings, and it has none of those members.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_Values;

        private static string FilePath
        {
            get
            {
                string path = System.Environment.GetEnvironmentVariable("UNITY_STANDIN_PLAYERPREFS");
                if (string.IsNullOrEmpty(path))
                {
                    string home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile, System.Environment.SpecialFolderOption.DoNotVerify);
                    path = Path.Combine(home, ".local", "share", "unity-standin", "playerprefs.txt");
                }
                return path;
            }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? string.Empty);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Write();
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = Read();
                }
                return s_Values;
            }
        }

        /// <summary>
        /// Unity keeps these values in the platform's own store (the registry on Windows, a plist
        /// on macOS), not in a text file. This parser skips a line unless it has exactly three
        /// tab-separated parts, a kind of "i" or "s", and, for "i", a text that parses as an int.
        /// When a key appears twice, the later line wins.
        /// </summary>
        private static Dictionary<string, object> Read()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string path = FilePath;
            if (!File.Exists(path))
            {
                return values;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Unescape(parts[1]);
                string text = Unescape(parts[2]);
                if (parts[0] == "i")
                {
                    int i;
                    if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                    {
                        values[key] = i;
                    }
                }
                else if (parts[0] == "s")
                {
                    values[key] = text;
                }
            }
            return values;
        }

        private static void Write()
        {
            string path = FilePath;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in s_Values)
            {
                string kind = pair.Value is int ? "i" : "s";
                string text = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                Directory.CreateDirectory(dir);
                string temp = path + ".tmp";
                File.WriteAllText(temp, sb.ToString(), new UTF8Encoding(false));
                File.Move(temp, path, true);
            }
            catch (Exception e)
            {
                Debug.LogError("PlayerPrefs could not be written to " + path + ": " + e.Message);
            }
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
