// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, settings kept in a file (PlayerPrefs.json) under
// Application.persistentDataPath, written on each change and read again when that path changes.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		/// <summary>
		/// Calls from any thread are served under this lock here, whereas Unity's PlayerPrefs
		/// throws when called off the main thread.
		/// </summary>
		private static readonly object s_Lock = new object();
		private static Dictionary<string, string[]> s_Values = new Dictionary<string, string[]>();
		private static string s_File;

		public static bool HasKey(string key) {
			lock (s_Lock) {
				return Values().ContainsKey(key);
			}
		}

		public static int GetInt(string key) {
			string value = Get(key, "i");
			return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key) {
			string value = Get(key, "f");
			return value == null ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key) {
			string value = Get(key, "s");
			return value == null ? "" : value;
		}

		public static void SetInt(string key, int value) {
			Set(key, "i", value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value) {
			Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value) {
			Set(key, "s", value ?? "");
		}

		public static void DeleteKey(string key) {
			lock (s_Lock) {
				if (Values().Remove(key)) {
					Write();
				}
			}
		}

		public static void DeleteAll() {
			lock (s_Lock) {
				Values().Clear();
				Write();
			}
		}

		public static void Save() {
			lock (s_Lock) {
				Values();
				Write();
			}
		}

		static string Get(string key, string type) {
			lock (s_Lock) {
				string[] entry;
				return Values().TryGetValue(key, out entry) && entry[0] == type ? entry[1] : null;
			}
		}

		static void Set(string key, string type, string value) {
			lock (s_Lock) {
				// Each change is written to the file at once here, while Unity keeps changes in
				// memory until Save or a normal quit.
				Values()[key] = new string[] { type, value };
				Write();
			}
		}

		// The values of the file under the current persistentDataPath.
		static Dictionary<string, string[]> Values() {
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			if (file != s_File) {
				s_File = file;
				s_Values = new Dictionary<string, string[]>();
				if (File.Exists(file)) {
					try {
						s_Values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)) ?? s_Values;
					} catch (JsonException e) {
						Debug.LogWarning("PlayerPrefs: " + file + " is unreadable and is ignored: " + e.Message);
					}
				}
			}
			return s_Values;
		}

		static void Write() {
			File.WriteAllText(s_File, JsonSerializer.Serialize(s_Values));
		}
	}
}
