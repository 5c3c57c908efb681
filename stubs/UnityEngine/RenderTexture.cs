// Stand-in for the Unity engine (UnityEngine): RenderTexture, a render target of a size; nothing is rendered.
namespace UnityEngine {
	public class RenderTexture : Texture {
		internal RenderTexture() {
		}

		public RenderTexture(int width, int height, int depth) {
			this.width = width;
			this.height = height;
		}

		public static RenderTexture active { get; set; }
	}
}
