// Stand-in for the Unity engine (UnityEngine.UI): Button, a control whose onClick event the game listens to.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent {
		}

		private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } }
	}
}
