// Stand-in for the Unity engine (UnityEngine.UI): Toggle, an on/off control; setting isOn to a new value fires onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Toggle : Selectable {
		public class ToggleEvent : UnityEvent<bool> {
		}

		private bool m_IsOn;
		private ToggleEvent m_OnValueChanged = new ToggleEvent();

		public ToggleEvent onValueChanged { get { return m_OnValueChanged; } }

		public bool isOn {
			get { return m_IsOn; }
			set {
				if (m_IsOn == value) {
					return;
				}
				m_IsOn = value;
				m_OnValueChanged.Invoke(m_IsOn);
			}
		}
	}
}
