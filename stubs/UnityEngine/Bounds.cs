// Stand-in for the Unity engine (UnityEngine): Bounds, an axis-aligned box.
namespace UnityEngine {
	/// <summary>
	/// Keeps a centre and a half-size; Encapsulate grows the box to span the min and max corners of
	/// both boxes.
	/// </summary>
	public struct Bounds {
		private Vector3 m_Center;
		private Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size) {
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 min { get { return m_Center - m_Extents; } }
		public Vector3 max { get { return m_Center + m_Extents; } }

		public void Encapsulate(Bounds bounds) {
			Vector3 lo = min;
			Vector3 hi = max;
			Vector3 blo = bounds.min;
			Vector3 bhi = bounds.max;
			lo = new Vector3(Mathf.Min(lo.x, blo.x), Mathf.Min(lo.y, blo.y), Mathf.Min(lo.z, blo.z));
			hi = new Vector3(Mathf.Max(hi.x, bhi.x), Mathf.Max(hi.y, bhi.y), Mathf.Max(hi.z, bhi.z));
			m_Extents = (hi - lo) * 0.5f;
			m_Center = lo + m_Extents;
		}
	}
}
