// Stand-in for the Unity engine (UnityEngine): Mesh, holding vertices and triangles.
namespace UnityEngine {
	public class Mesh : Object {
		public Mesh() {
			name = "";
			vertices = new Vector3[0];
			triangles = new int[0];
		}

		public Vector3[] vertices { get; set; }
		public int[] triangles { get; set; }
	}
}
