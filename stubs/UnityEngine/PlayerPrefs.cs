// Stand-in of the Unity engine: PlayerPrefs, kept in a file in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string folder;

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v = Get(key);
			return v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		static object Get(string key)
		{
			lock (prefs)
			{
				Load();
				object v;
				return prefs.TryGetValue(key, out v) ? v : null;
			}
		}

		static void Set(string key, object value)
		{
			lock (prefs)
			{
				Load();
				prefs[key] = value;
				// Each Set writes the file immediately, whereas Unity keeps changes in memory
				// until PlayerPrefs.Save or the application quits.
				Write();
			}
		}

		// Read again whenever persistentDataPath points somewhere else.
		static void Load()
		{
			string dir = Application.persistentDataPath;
			if (dir == folder) return;
			folder = dir;
			prefs.Clear();
			string path = Path.Combine(dir, FileName);
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				string key = Unescape(f[1]), text = Unescape(f[2]);
				int i;
				if (f[0] == "s") prefs[key] = text;
				else if (f[0] == "i" && int.TryParse(text, out i)) prefs[key] = i;
			}
		}

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in prefs)
			{
				sb.Append(p.Value is int ? "i" : "s").Append('\t').Append(Escape(p.Key)).Append('\t')
					.Append(Escape(p.Value.ToString())).Append('\n');
			}
			File.WriteAllText(Path.Combine(folder, FileName), sb.ToString(), Encoding.UTF8);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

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
	}
}
