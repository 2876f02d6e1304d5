// Stand-in for the Unity engine: PlayerPrefs, kept in a file in the data folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(Application.DataFolder(), "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                }
            return values;
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s) { return System.Text.RegularExpressions.Regex.Unescape(s); }

        /// <summary>
        /// The whole file is rewritten on every set; Unity keeps changes in memory until
        /// PlayerPrefs.Save or the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            lock (typeof(PlayerPrefs))
            {
                Values()[key] = value;
                List<string> lines = new List<string>();
                foreach (var kv in values) lines.Add(Escape(kv.Key) + "\t" + Escape(kv.Value));
                File.WriteAllLines(FilePath, lines);
            }
        }

        public static bool HasKey(string key) { return Values().ContainsKey(key); }
        public static string GetString(string key) { string v; return Values().TryGetValue(key, out v) ? v : string.Empty; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { int v; int.TryParse(GetString(key), out v); return v; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
    }
}
