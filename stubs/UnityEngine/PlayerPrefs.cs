// Stand-in for the Unity engine's PlayerPrefs (not the engine itself): settings held in memory, written by
// Save to a plain text file whose path the host sets, one "kind<TAB>key<TAB>value" line each.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		// Host side: drops what is held and reads the file back (none: nothing is written).
		public static void Open(string file)
		{
			values.Clear();
			path = file;
			if (file == null || !File.Exists(file)) { return; }
			foreach (string line in File.ReadAllLines(file)) {
				string[] f = line.Split('\t');
				if (f.Length != 3) { continue; }
				string key = Unescape(f[1]), v = Unescape(f[2]);
				if (f[0] == "i") { values[key] = int.Parse(v, CultureInfo.InvariantCulture); }
				else if (f[0] == "f") { values[key] = float.Parse(v, CultureInfo.InvariantCulture); }
				else { values[key] = v; }
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }

		/// <summary>
		/// This stub writes the settings to disk only here, and only once Open has set a path;
		/// Unity also writes them itself when the application quits, which this stub never does.
		/// </summary>
		public static void Save()
		{
			if (path == null) { return; }
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values) {
				string kind = kv.Value is int ? "i" : (kv.Value is float ? "f" : "s");
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString();
				text.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(path, text.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					char c = s[++i];
					b.Append(c == 't' ? '\t' : (c == 'n' ? '\n' : c));
				} else {
					b.Append(s[i]);
				}
			}
			return b.ToString();
		}
	}
}
