// Stand-in for UnityEngine.PlayerPrefs, own code. The values live in a plain text file "prefs.txt"
// in EngineLoop.DataFolder, one a line: "int name = 5", "float name = 0.5", "string name = text".
// The file is read when first used and written at each change and at Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> values;

		static string FilePath
		{
			get { return EngineLoop.DataFolder == null ? null : Path.Combine(EngineLoop.DataFolder, "prefs.txt"); }
		}

		internal static void Forget() { values = null; }

		static SortedDictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new SortedDictionary<string, object>(StringComparer.Ordinal);
				string file = FilePath;
				if (file == null || !File.Exists(file)) return values;
				foreach (string line in File.ReadAllLines(file))
				{
					int sp = line.IndexOf(' ');
					int eq = line.IndexOf(" = ", StringComparison.Ordinal);
					if (sp < 0 || eq < sp) continue;
					string kind = line.Substring(0, sp);
					string key = Unescape(line.Substring(sp + 1, eq - sp - 1));
					string text = line.Substring(eq + 3);
					if (kind == "int") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
					else if (kind == "float") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
					else if (kind == "string") values[key] = Unescape(text);
				}
				return values;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public static void Save()
		{
			string file = FilePath;
			if (file == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string kind, text;
				if (kv.Value is int) { kind = "int"; text = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else if (kv.Value is float) { kind = "float"; text = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture); }
				else { kind = "string"; text = Escape((string)kv.Value); }
				sb.Append(kind).Append(' ').Append(Escape(kv.Key)).Append(" = ").Append(text).Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Every Set writes the whole file at once, while Unity keeps changes in memory and
			// writes them to disk at quit or on Save().
			Save();
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}
}
