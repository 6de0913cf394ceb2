// Stand-in for the Unity engine (not the engine): PlayerPrefs kept in a plain text file (env PLAYERPREFS_FILE, default playerprefs.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, (char t, string v)> data;
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "playerprefs.txt";

        internal static void Reload()
        {
            data = new Dictionary<string, (char, string)>();
            if (!File.Exists(Path)) return;
            foreach (var line in File.ReadAllLines(Path))
            {
                var f = line.Split('|');
                if (f.Length == 3 && f[0].Length == 1) data[Unesc(f[1])] = (f[0][0], Unesc(f[2]));
            }
        }

        static Dictionary<string, (char t, string v)> D { get { if (data == null) Reload(); return data; } }

        static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in D) sb.Append(kv.Value.t).Append('|').Append(Esc(kv.Key)).Append('|').Append(Esc(kv.Value.v)).Append('\n');
            File.WriteAllText(Path, sb.ToString());
        }

        /// <summary>
        /// Every Set rewrites the whole file at once in this stub, while Unity keeps changes in
        /// memory until PlayerPrefs.Save or application quit.
        /// </summary>
        static void Set(string key, char t, string v) { D[key] = (t, v); Save(); }
        static bool Get(string key, char t, out string v) { v = null; if (D.TryGetValue(key, out var e) && e.t == t) { v = e.v; return true; } return false; }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, 'i', out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, 's', out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static bool HasKey(string key) => D.ContainsKey(key);

        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("|", "\\p").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unesc(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 'p' ? '|' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
