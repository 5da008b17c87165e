// Stand-in of the Unity engine (the host): PlayerPrefs, a real key-value store kept in the file that the
// environment variable PLAYERPREFS_FILE names (in memory only when it is not set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (PlayerPrefs.values == null)
				{
					PlayerPrefs.values = PlayerPrefs.Read();
				}
				return PlayerPrefs.values;
			}
		}

		public static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); }
		}

		internal static void ResetState()
		{
			PlayerPrefs.values = null;
		}

		static Dictionary<string, object> Read()
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			string path = PlayerPrefs.FilePath;
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return d;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length < 3)
				{
					continue;
				}
				string key = PlayerPrefs.Unescape(parts[0]);
				string value = PlayerPrefs.Unescape(parts[2]);
				switch (parts[1])
				{
				case "int":
					d[key] = int.Parse(value, CultureInfo.InvariantCulture);
					break;
				case "float":
					d[key] = float.Parse(value, CultureInfo.InvariantCulture);
					break;
				default:
					d[key] = value;
					break;
				}
			}
			return d;
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			return s.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
		}

		/// <summary>
		/// Unity also writes preferences to disk on quit, to its own per-platform store; here only
		/// an explicit Save writes, to the PLAYERPREFS_FILE file, as one tab-separated line per key
		/// (escaped key, type name, invariant-culture value), and with that variable unset, or no
		/// key read or set yet, nothing is written.
		/// </summary>
		public static void Save()
		{
			string path = PlayerPrefs.FilePath;
			if (string.IsNullOrEmpty(path) || PlayerPrefs.values == null)
			{
				return;
			}
			File.WriteAllLines(path, PlayerPrefs.values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
				PlayerPrefs.Escape(kv.Key) + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" +
				PlayerPrefs.Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		public static IEnumerable<KeyValuePair<string, object>> All()
		{
			return PlayerPrefs.Values.OrderBy(kv => kv.Key, StringComparer.Ordinal).ToList();
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.Values.Remove(key);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.Values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			PlayerPrefs.Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.Values[key] = value ?? string.Empty;
		}

		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return PlayerPrefs.Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return PlayerPrefs.GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return PlayerPrefs.Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return PlayerPrefs.GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return PlayerPrefs.Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
	}
}
