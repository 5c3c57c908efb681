// Stand-in for the Unity engine (UnityEngine.UI): Slider, a value between minValue and maxValue; setting it (or a bound) clamps it and fires onValueChanged when it changes.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Slider : Selectable {
		public class SliderEvent : UnityEvent<float> {
		}

		private float m_MinValue = 0f;
		private float m_MaxValue = 1f;
		private float m_Value;
		private SliderEvent m_OnValueChanged = new SliderEvent();

		public SliderEvent onValueChanged { get { return m_OnValueChanged; } }

		public float minValue {
			get { return m_MinValue; }
			set {
				if (m_MinValue != value) {
					m_MinValue = value;
					Set(m_Value);
				}
			}
		}

		public float maxValue {
			get { return m_MaxValue; }
			set {
				if (m_MaxValue != value) {
					m_MaxValue = value;
					Set(m_Value);
				}
			}
		}

		public float value {
			get { return m_Value; }
			set { Set(value); }
		}

		private void Set(float input) {
			float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			if (m_Value == newValue) {
				return;
			}
			m_Value = newValue;
			m_OnValueChanged.Invoke(newValue);
		}
	}
}
