// Stand-in for the Unity engine (UnityEngine.UI): Graphic, a UI element with a colour and material; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	[RequireComponent(typeof(RectTransform))]
	[RequireComponent(typeof(CanvasRenderer))]
	public abstract class Graphic : UIBehaviour {
		private Color m_Color = Color.white;

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public Material material { get; set; }
	}
}
