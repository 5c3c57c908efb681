// Stand-in for the Unity engine (UnityEngine): MeshFilter, holding the mesh of its object.
namespace UnityEngine {
	public class MeshFilter : Component {
		private Mesh m_Mesh;
		private bool m_OwnsMesh;

		// Reading it first gives this filter its own copy of the shared mesh (a new one if there is none).
		public Mesh mesh {
			get {
				if (!m_OwnsMesh) {
					Mesh copy = new Mesh();
					if (m_Mesh != null) {
						copy.vertices = (Vector3[])m_Mesh.vertices.Clone();
						copy.triangles = (int[])m_Mesh.triangles.Clone();
						copy.name = m_Mesh.name + " Instance";
					}
					m_Mesh = copy;
					m_OwnsMesh = true;
				}
				return m_Mesh;
			}
		}
	}
}
