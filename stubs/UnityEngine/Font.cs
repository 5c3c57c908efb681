// Stand-in for the Unity engine (UnityEngine): Font, a blank font asset.
namespace UnityEngine {
	public class Font : Object {
		internal Font() {
			name = "";
		}
	}
}
