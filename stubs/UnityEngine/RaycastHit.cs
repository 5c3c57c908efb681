// Stand-in for the Unity engine (UnityEngine): RaycastHit, what a 3D ray hit (here never anything).
namespace UnityEngine {
	public struct RaycastHit {
		private Collider m_Collider;
		private Vector3 m_Point;

		public Collider collider { get { return m_Collider; } }
		public Vector3 point { get { return m_Point; } }
	}
}
