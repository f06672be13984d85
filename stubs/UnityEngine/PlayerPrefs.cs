// Stand-in for Unity's PlayerPrefs: ints, floats and strings kept in a JSON file, written on every
// change so that values survive a restart of the host. The file is PlayerPrefs.json next to the
// program unless PlayerPrefs.path or the PLAYERPREFS_PATH variable names another.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Loads Store from the file on first use. Its three dictionaries share one key space, because
	/// each Set removes the key from all three first. Setting path drops the loaded Store, so the
	/// next access reads the new file.
	/// </summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		static Store store;

		public static string path {
			get { return filePath; }
			set { filePath = value; store = null; }
		}

		static Store Data {
			get {
				if (store == null)
					store = File.Exists(filePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) : new Store();
				return store;
			}
		}

		static void Write() { File.WriteAllText(filePath, JsonSerializer.Serialize(Data)); }

		static void Remove(string key)
		{
			Data.ints.Remove(key);
			Data.floats.Remove(key);
			Data.strings.Remove(key);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Data.ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			float v;
			return Data.floats.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Data.strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Write(); }

		public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; Write(); }

		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; Write(); }

		public static void DeleteAll() { store = new Store(); Write(); }

		public static void Save() { Write(); }
	}
}
