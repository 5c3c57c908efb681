// Stand-in for the Unity engine (UnityEngine): Sprite, a rectangle of a texture (a blank asset here).
namespace UnityEngine {
	public class Sprite : Object {
		internal Sprite() {
			name = "";
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite();
		}
	}
}
