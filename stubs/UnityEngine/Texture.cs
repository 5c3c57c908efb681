// Stand-in for the Unity engine (UnityEngine): Texture, the base of the image assets.
namespace UnityEngine {
	public class Texture : Object {
		internal Texture() {
			name = "";
		}

		public int width { get; internal set; }
		public int height { get; internal set; }
	}
}
