// Plain stand-in for the Unity engine (not Unity itself): PlayerPrefs, held in memory and written
// to a plain text file (one "key<TAB>i|s<TAB>value" line each) when the host names one.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        public static string filePath
        {
            get { return path; }
            set
            {
                path = value;
                values.Clear();
                if (File.Exists(path))
                    foreach (string[] p in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
                        values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : (object)p[2];
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        /// <summary>
        /// Every set rewrites the whole file at once, whereas Unity writes only on Save or when the
        /// application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
        }
    }
}
