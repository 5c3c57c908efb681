// Stand-in for the Unity engine (UnityEngine.EventSystems): RaycastResult, one UI object under a point.
namespace UnityEngine.EventSystems {
	public struct RaycastResult {
		private GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
	}
}
