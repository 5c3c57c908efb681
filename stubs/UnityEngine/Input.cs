// Stand-in for the Unity engine (UnityEngine): Input; there is no pointer or keyboard, so no touches, no presses, the mouse at (0,0).
using System;

namespace UnityEngine {
	public static class Input {
		private static bool s_MultiTouchEnabled = true;

		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static bool multiTouchEnabled { get { return s_MultiTouchEnabled; } set { s_MultiTouchEnabled = value; } }

		public static bool GetMouseButton(int button) {
			return false;
		}

		public static bool GetMouseButtonDown(int button) {
			return false;
		}

		public static bool GetMouseButtonUp(int button) {
			return false;
		}

		public static bool GetKeyUp(KeyCode key) {
			return false;
		}

		// There are no touches, so every index is out of range.
		public static Touch GetTouch(int index) {
			throw new ArgumentException("Index out of bounds.");
		}
	}
}
