// Stand-in for the Unity engine (UnityEngine): Ray, an origin and a direction.
namespace UnityEngine {
	public struct Ray {
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction) {
			m_Origin = origin;
			m_Direction = direction;
		}
	}
}
