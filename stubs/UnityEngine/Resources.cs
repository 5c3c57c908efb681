// Stand-in for the Unity engine (UnityEngine): Resources. A TextAsset is read from the data files copied
// beside the game (<AppContext.BaseDirectory>/Resources/<path>.*); any other asset is blank, named after the
// path's last part. A GameObject is a blank prefab placeholder carrying the game's MonoBehaviour of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Resources {
		private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
		private static readonly Dictionary<string, Type> s_Scripts = new Dictionary<string, Type>();
		private static int s_ScannedAssemblies;

		public static T Load<T>(string path) where T : Object {
			return Load(path, typeof(T)) as T;
		}

		// Without a type: a data file if there is one, else a prefab.
		public static Object Load(string path) {
			return FindFile(path) != null ? Load(path, typeof(TextAsset)) : Load(path, typeof(GameObject));
		}

		public static Object Load(string path, Type systemTypeInstance) {
			string key = systemTypeInstance.FullName + ":" + path;
			Object loaded;
			if (s_Loaded.TryGetValue(key, out loaded) && loaded != null) {
				return loaded;
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (systemTypeInstance == typeof(TextAsset)) {
				string file = FindFile(path);
				if (file == null) {
					return null;
				}
				loaded = new TextAsset(File.ReadAllBytes(file));
				loaded.name = name;
			} else if (systemTypeInstance == typeof(GameObject)) {
				loaded = Prefab(name);
				Action<GameObject> build;
				if (EngineLoop.s_Prefabs.TryGetValue(path, out build)) {
					build((GameObject)loaded);
				}
			} else if (typeof(Object).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract) {
				loaded = Placeholders.Blank(systemTypeInstance, name);
			}
			if (loaded != null) {
				s_Loaded[key] = loaded;
			}
			return loaded;
		}

		// A built-in asset (the game asks for a Font): blank, named after the file without its extension.
		public static Object GetBuiltinResource(Type type, string path) {
			return Placeholders.Blank(type, Path.GetFileNameWithoutExtension(path));
		}

		// Nothing is held, so there is nothing to unload.
		public static AsyncOperation UnloadUnusedAssets() {
			AsyncOperation operation = new AsyncOperation();
			operation.Finish();
			return operation;
		}

		static GameObject Prefab(string name) {
			GameObject prefab = new GameObject(name, true, true, true, false);
			Type script = FindScript(name);
			if (script != null) {
				prefab.AddComponent(script);
			}
			return prefab;
		}

		// The game's MonoBehaviour called name, preferring one in the global namespace.
		static Type FindScript(string name) {
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			if (assemblies.Length != s_ScannedAssemblies) {
				s_ScannedAssemblies = assemblies.Length;
				s_Scripts.Clear();
				foreach (Assembly assembly in assemblies) {
					Type[] types;
					try {
						types = assembly.GetTypes();
					} catch (ReflectionTypeLoadException e) {
						types = e.Types;
					}
					foreach (Type type in types) {
						if (type == null || type.IsAbstract || type.IsGenericTypeDefinition || !typeof(MonoBehaviour).IsAssignableFrom(type)) {
							continue;
						}
						Type known;
						if (!s_Scripts.TryGetValue(type.Name, out known) || (known.Namespace != null && type.Namespace == null)) {
							s_Scripts[type.Name] = type;
						}
					}
				}
			}
			Type found;
			return s_Scripts.TryGetValue(name, out found) ? found : null;
		}

		// The data file for path under Resources beside the game: path.<ext> or path itself, matched
		// without regard to case where the exact name is missing.
		static string FindFile(string path) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length - 1; i++) {
				dir = Entry(Directory.Exists(dir) ? Directory.GetDirectories(dir) : new string[0], parts[i]);
				if (dir == null) {
					return null;
				}
			}
			if (!Directory.Exists(dir)) {
				return null;
			}
			string last = parts[parts.Length - 1];
			string[] files = Directory.GetFiles(dir);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files) {
				string fileName = Path.GetFileName(file);
				if (fileName.EndsWith(".meta")) {
					continue;
				}
				if (fileName == last || Path.GetFileNameWithoutExtension(fileName) == last) {
					return file;
				}
			}
			foreach (string file in files) {
				string fileName = Path.GetFileName(file);
				if (!fileName.EndsWith(".meta") && (string.Equals(fileName, last, StringComparison.OrdinalIgnoreCase)
						|| string.Equals(Path.GetFileNameWithoutExtension(fileName), last, StringComparison.OrdinalIgnoreCase))) {
					return file;
				}
			}
			return null;
		}

		static string Entry(string[] entries, string name) {
			foreach (string entry in entries) {
				if (Path.GetFileName(entry) == name) {
					return entry;
				}
			}
			foreach (string entry in entries) {
				if (string.Equals(Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase)) {
					return entry;
				}
			}
			return null;
		}
	}
}
