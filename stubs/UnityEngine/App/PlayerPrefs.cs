// Stand-in for the Unity engine: PlayerPrefs, kept in a file in the persistent folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        static Dictionary<string, string> s_values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        // one entry a line: kind, tab, key, tab, value; key and value escaped
        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab <= 0) continue;
                        s_values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                }
                return s_values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every set rewrites the whole file at once, where Unity writes prefs to disk only on Save
        /// or when the application quits.
        /// </summary>
        static void Put(string key, string value) { Values[key] = value; Save(); }

        public static void SetInt(string key, int value) { Put(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }

        static bool Get(string key, char kind, out string v)
        {
            v = null;
            string raw;
            if (!Values.TryGetValue(key, out raw) || raw.Length == 0 || raw[0] != kind) return false;
            v = raw.Substring(1);
            return true;
        }
        public static int GetInt(string key, int defaultValue)
        {
            string v; int r;
            return Get(key, 'i', out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in Values) sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }
}
