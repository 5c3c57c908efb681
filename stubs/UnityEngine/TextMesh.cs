// Stand-in for the Unity engine (UnityEngine): TextMesh, 3D text holding its string and colour.
namespace UnityEngine {
	public class TextMesh : Component {
		private Color m_Color = Color.white;

		public string text { get; set; }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}
}
