// Stand-in for the Unity engine (UnityEngine): Application, a desktop player (LinuxPlayer, not the editor) on
// this machine: scene loads through EngineLoop, the machine's language, a local-network connection, and a
// persistentDataPath the host or tests may set.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Application {
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static string s_LoadedLevelName = "";
		internal static LogCallback s_LogCallback;
		private static string s_PersistentDataPath;
		private static string s_CreatedPath;

		public static string loadedLevelName {
			get { return s_LoadedLevelName; }
		}

		// The scene is loaded at the end of the frame: every root not kept by DontDestroyOnLoad is destroyed,
		// the scene's registered build runs, then OnLevelWasLoaded is sent.
		public static void LoadLevel(string name) {
			EngineLoop.RequestLoad(name, false);
		}

		public static AsyncOperation LoadLevelAsync(string levelName) {
			return EngineLoop.RequestLoad(levelName, true);
		}

		public static RuntimePlatform platform {
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static bool isEditor {
			get { return false; }
		}

		public static bool isPlaying {
			get { return true; }
		}

		public static SystemLanguage systemLanguage {
			get {
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && culture.Parent != null && culture.Parent != culture && culture.Parent.Name.Length > 0) {
					culture = culture.Parent;
				}
				string language = culture.Name.Length == 0 ? "English" : culture.EnglishName.Split(' ', '(')[0];
				switch (language) {
				case "Norwegian":
				case "Norwegian Bokmål":
					return SystemLanguage.Norwegian;
				case "Serbian":
				case "Croatian":
				case "Bosnian":
					return SystemLanguage.SerboCroatian;
				}
				SystemLanguage result;
				return Enum.TryParse(language, out result) ? result : SystemLanguage.Unknown;
			}
		}

		public static NetworkReachability internetReachability {
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static int targetFrameRate { get; set; } = -1;

		public static bool runInBackground { get; set; }

		// A folder under the user's local application data (or the temp folder); the host and tests may set it.
		public static string persistentDataPath {
			get {
				if (s_PersistentDataPath == null) {
					string home = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					if (string.IsNullOrEmpty(home)) {
						home = Path.GetTempPath();
					}
					s_PersistentDataPath = Path.Combine(home, "UnityStandIn");
				}
				if (s_PersistentDataPath != s_CreatedPath) {
					Directory.CreateDirectory(s_PersistentDataPath);
					s_CreatedPath = s_PersistentDataPath;
				}
				return s_PersistentDataPath;
			}
			set { s_PersistentDataPath = value; }
		}

		// Nothing is opened; the address is logged.
		public static void OpenURL(string url) {
			Console.WriteLine("[OpenURL] " + url);
		}

		// Stops EngineLoop.Run after the current frame.
		public static void Quit() {
			EngineLoop.s_Quit = true;
		}

		public static void RegisterLogCallback(LogCallback handler) {
			s_LogCallback = handler;
		}
	}
}
