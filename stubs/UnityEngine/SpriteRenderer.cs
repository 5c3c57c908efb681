// Stand-in for the Unity engine (UnityEngine): SpriteRenderer, holding its sprite and colour.
namespace UnityEngine {
	public class SpriteRenderer : Renderer {
		private Color m_Color = Color.white;

		public Sprite sprite { get; set; }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}
}
