// Stand-in for the Unity engine (UnityEngine): RaycastHit2D, what a 2D ray hit (here never anything).
namespace UnityEngine {
	public struct RaycastHit2D {
		private Collider2D m_Collider;

		public Collider2D collider { get { return m_Collider; } }
	}
}
