// Stand-in for the Unity engine (UnityEngine): AudioClip, a blank sound asset.
namespace UnityEngine {
	public class AudioClip : Object {
		internal AudioClip() {
			name = "";
		}

		// Blank clips last no time.
		public float length { get { return 0f; } }
	}
}
