// Stand-in for the Unity engine (UnityEngine): Shader, found by name as a blank asset.
namespace UnityEngine {
	public class Shader : Object {
		internal Shader() {
			name = "";
		}

		public static Shader Find(string name) {
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}
}
