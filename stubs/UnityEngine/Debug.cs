// Stand-in for the Unity engine (UnityEngine): Debug, logging to the console and to the handler given to
// Application.RegisterLogCallback (main thread only). This is not a debug build.
using System;

namespace UnityEngine {
	public static class Debug {
		public static bool isDebugBuild {
			get { return false; }
		}

		public static void Log(object message) {
			Write(ToText(message), LogType.Log, "");
		}

		public static void LogWarning(object message) {
			Write(ToText(message), LogType.Warning, "");
		}

		public static void LogError(object message) {
			Write(ToText(message), LogType.Error, "");
		}

		public static void LogException(Exception exception) {
			Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace ?? "");
		}

		static string ToText(object message) {
			return message == null ? "Null" : message.ToString();
		}

		static void Write(string condition, LogType type, string stackTrace) {
			if (type == LogType.Log) {
				Console.WriteLine(condition);
			} else {
				Console.WriteLine(type + ": " + condition + (stackTrace.Length > 0 ? Environment.NewLine + stackTrace : ""));
			}
			// As in Unity, the handler hears only the main thread (the one running the frames).
			Application.LogCallback handler = Application.s_LogCallback;
			int main = EngineLoop.s_MainThread;
			if (handler != null && (main == 0 || main == Environment.CurrentManagedThreadId)) {
				try {
					handler(condition, stackTrace, type);
				} catch (Exception e) {
					Console.WriteLine("Exception: log handler failed: " + e);
				}
			}
		}
	}
}
