// Stand-in for the Unity engine (UnityEngine): LineRenderer, holding its points and colours; draws nothing.
namespace UnityEngine {
	public class LineRenderer : Renderer {
		private Vector3[] m_Positions = new Vector3[2];
		private Color m_StartColor = Color.white;
		private Color m_EndColor = Color.white;

		public void SetPosition(int index, Vector3 position) {
			m_Positions[index] = position;
		}

		// Legacy: the number of points.
		public void SetVertexCount(int count) {
			System.Array.Resize(ref m_Positions, count);
		}

		// Legacy: the colours at the line's two ends.
		public void SetColors(Color start, Color end) {
			m_StartColor = start;
			m_EndColor = end;
		}
	}
}
