// Stand-in for the Unity engine (UnityEngine): KeyCode, the keys the game names.
namespace UnityEngine {
	public enum KeyCode {
		Escape = 27
	}
}
