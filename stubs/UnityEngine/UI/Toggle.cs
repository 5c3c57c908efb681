// Stand-in for the Unity engine (UnityEngine.UI): Toggle, an on/off control; setting isOn to a new value fires onValueChanged,
// and turning it on turns off the others of its group.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Toggle : Selectable {
		public class ToggleEvent : UnityEvent<bool> {
		}

		private bool m_IsOn;
		private ToggleEvent m_OnValueChanged = new ToggleEvent();
		private ToggleGroup m_Group;

		public ToggleGroup group { get { return m_Group; } set { m_Group = value; } }

		public ToggleEvent onValueChanged { get { return m_OnValueChanged; } }

		public bool isOn {
			get { return m_IsOn; }
			set {
				if (m_IsOn == value) {
					return;
				}
				m_IsOn = value;
				if (m_IsOn && m_Group != null) {
					m_Group.NotifyToggleOn(this);
				}
				m_OnValueChanged.Invoke(m_IsOn);
			}
		}
	}
}
