// Stand-in for the Unity engine (UnityEngine): Renderer, the base of the drawing components; holds its values, draws nothing.
namespace UnityEngine {
	public class Renderer : Component {
		private bool m_Enabled = true;
		// A blank material, as the renderers of the scenes and prefabs would carry one.
		private Material m_SharedMaterial = new Material { name = "Default-Material" };
		private bool m_OwnsMaterial;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; }

		public Material sharedMaterial {
			get { return m_SharedMaterial; }
			set { m_SharedMaterial = value; m_OwnsMaterial = false; }
		}

		// Reading it first makes this renderer its own copy of the shared material.
		public Material material {
			get {
				if (!m_OwnsMaterial && m_SharedMaterial != null) {
					m_SharedMaterial = m_SharedMaterial.Copy();
					m_OwnsMaterial = true;
				}
				return m_SharedMaterial;
			}
		}

		// Nothing is drawn, so the bounds are an empty box at the object's position.
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
}
