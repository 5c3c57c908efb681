// Stand-in for the Unity engine (UnityEngine.UI): Image, a UI picture holding its sprite.
namespace UnityEngine.UI {
	public class Image : MaskableGraphic {
		public Sprite sprite { get; set; }

		// Sizing to the sprite needs its pixels; the stand-in's sprites have none, so the size stays.
		public void SetNativeSize() {
		}
	}
}
