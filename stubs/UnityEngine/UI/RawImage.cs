// Stand-in for the Unity engine (UnityEngine.UI): RawImage, a UI picture holding a texture.
namespace UnityEngine.UI {
	public class RawImage : MaskableGraphic {
		public Texture texture { get; set; }

		// Sizes the element to its texture's pixels.
		public void SetNativeSize() {
			if (texture != null) {
				((RectTransform)transform).sizeDelta = new Vector2(texture.width, texture.height);
			}
		}
	}
}
