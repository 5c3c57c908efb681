// Stand-in for the Unity engine (UnityEngine): SystemInfo; the device id is made once and kept in a file
// under Application.persistentDataPath.
using System;
using System.IO;

namespace UnityEngine {
	public static class SystemInfo {
		public static string deviceUniqueIdentifier {
			get {
				string file = Path.Combine(Application.persistentDataPath, "deviceUniqueIdentifier");
				if (!File.Exists(file)) {
					File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				}
				return File.ReadAllText(file).Trim();
			}
		}
	}
}
