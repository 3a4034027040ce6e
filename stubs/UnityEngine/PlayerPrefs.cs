// Stand-in for UnityEngine.PlayerPrefs, kept in a text file so it survives a restart. The file is
// ARCHERY_PREFS if that is set, else player.prefs in the working folder; FilePath points it elsewhere.
// Not the Unity engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static bool dirty;
        static string path = Environment.GetEnvironmentVariable("ARCHERY_PREFS") ?? "player.prefs";

        public static string FilePath
        {
            get { return path; }
            set { path = value; values = null; dirty = false; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Unescape(p[0]);
                        if (p[1] == "i") values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
                        else values[key] = Unescape(p[2]);
                    }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        static void Set(string key, object value) { Values[key] = value; dirty = true; }
        /// <summary>
        /// Only ints and strings are stored here; Unity's PlayerPrefs also keeps floats.
        /// </summary>
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        /// <summary>
        /// Unity writes through its public Save and on quit; here the file is written only through
        /// this internal Flush, and only if a setter ran since the last write.
        /// </summary>
        internal static void Flush()
        {
            if (!dirty) return;
            dirty = false;
            StringBuilder b = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : "s";
                string text = kv.Value is string s ? Escape(s) : kv.Value.ToString();
                b.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(text).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllText(path, b.ToString());
        }
    }
}
