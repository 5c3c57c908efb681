// Stand-in for the Unity engine (UnityEngine): Plane, a normal and a distance from the origin.
namespace UnityEngine {
	public struct Plane {
		private Vector3 m_Normal;
		private float m_Distance;

		internal Plane(Vector3 inNormal, Vector3 inPoint) {
			m_Normal = inNormal;
			m_Distance = -(inNormal.x * inPoint.x + inNormal.y * inPoint.y + inNormal.z * inPoint.z);
		}

		internal Vector3 normal { get { return m_Normal; } }
		internal float distance { get { return m_Distance; } }
	}
}
