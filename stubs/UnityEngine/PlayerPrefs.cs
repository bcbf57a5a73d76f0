// Plain stand-in for the Unity engine's PlayerPrefs (not the engine rebuilt; no rendering): int and string values kept
// in a file between runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// The file is $UNITY_PLAYERPREFS_PATH, else ~/.mahjongtale-playerprefs; it is read when first needed (again when
	// the variable changes) and written on every change, one value a line: type (i/s), key and value, escaped.
	public static class PlayerPrefs
	{
		static readonly object Lock = new object();
		static Dictionary<string, object> _values;
		static string _loadedPath;

		static string FilePath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_PATH");
				return string.IsNullOrEmpty(path)
					? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mahjongtale-playerprefs")
					: path;
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				var path = FilePath;
				if (_values != null && path == _loadedPath) return _values;
				_values = new Dictionary<string, object>();
				_loadedPath = path;
				if (!File.Exists(path)) return _values;
				foreach (var line in File.ReadAllLines(path))
				{
					var parts = line.Split('\t');
					if (parts.Length != 3) continue;
					var key = Uri.UnescapeDataString(parts[1]);
					int number;
					if (parts[0] == "i" && int.TryParse(parts[2], out number)) _values[key] = number;
					else if (parts[0] == "s") _values[key] = Uri.UnescapeDataString(parts[2]);
				}
				return _values;
			}
		}

		static void Set(string key, object value)
		{
			lock (Lock)
			{
				Values[key] = value;
				// Writes the file on every change, unlike Unity, which writes on PlayerPrefs.Save
				// or on quit.
				Save();
			}
		}

		static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in _values)
			{
				lines.Add(pair.Value is int
					? "i\t" + Uri.EscapeDataString(pair.Key) + "\t" + pair.Value
					: "s\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString((string)pair.Value));
			}
			var directory = Path.GetDirectoryName(Path.GetFullPath(_loadedPath));
			Directory.CreateDirectory(directory);
			File.WriteAllLines(_loadedPath, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			lock (Lock)
			{
				object value;
				return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
			}
		}

		public static int GetInt(string key)
		{
			return Get(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key)
		{
			return Get(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static bool HasKey(string key)
		{
			lock (Lock) return Values.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value ?? "");
		}

		// For hosts and tests: removes every value (and empties the file).
		public static void DeleteAll()
		{
			lock (Lock)
			{
				Values.Clear();
				Save();
			}
		}
	}
}
