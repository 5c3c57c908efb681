// Stand-in for the Unity engine (UnityEngine): TextAnchor, where text sits in its box (the values the game names).
namespace UnityEngine {
	public enum TextAnchor {
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5
	}
}
