// Stand-in for the Unity engine (UnityEngine.UI): LayoutElement, holding the sizes it asks of a layout; nothing is laid out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class LayoutElement : UIBehaviour {
		private float m_PreferredWidth = -1f;
		private float m_PreferredHeight = -1f;

		public bool ignoreLayout { get; set; }
		public float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
		public float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
	}
}
