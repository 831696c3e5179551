// Stand-in for the Unity engine: PlayerPrefs, kept in prefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, JsonElement> cache;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }

		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (cache == null)
					cache = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				return cache;
			}
		}

		static void Set(string key, object value)
		{
			Prefs[key] = JsonSerializer.SerializeToElement(value);
			// Every set, and every DeleteKey that removes a key, rewrites the whole file at once,
			// whereas Unity keeps changes in memory until Save is called or the application quits.
			Save();
		}
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs)); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }

		// For the host: every key with its value, as text.
		public static Dictionary<string, string> All()
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			foreach (var kv in Prefs) d[kv.Key] = kv.Value.ToString();
			return d;
		}
	}
}
