// Stand-in for the Unity engine (UnityEngine): Material, holding its shader and texture scale; nothing is drawn.
namespace UnityEngine {
	public class Material : Object {
		internal Material() {
			name = "";
		}

		public Material(Shader shader) : this() {
			this.shader = shader;
		}

		public Shader shader { get; set; }
		public Vector2 mainTextureScale { get; set; }

		public void SetFloat(string name, float value) {
		}

		public void SetTextureOffset(string name, Vector2 value) {
		}

		// The copy a renderer makes of its shared material when .material is first read.
		internal Material Copy() {
			Material copy = new Material();
			copy.shader = shader;
			copy.mainTextureScale = mainTextureScale;
			copy.name = name + " (Instance)";
			return copy;
		}
	}
}
