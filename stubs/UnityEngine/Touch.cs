// Stand-in for the Unity engine (UnityEngine): Touch, one finger on the screen.
namespace UnityEngine {
	public struct Touch {
		private Vector2 m_Position;
		private Vector2 m_PositionDelta;

		public Vector2 position { get { return m_Position; } }
		public Vector2 deltaPosition { get { return m_PositionDelta; } }
	}
}
