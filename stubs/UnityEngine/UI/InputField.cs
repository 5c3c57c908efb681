// Stand-in for the Unity engine (UnityEngine.UI): InputField, an editable text holding its string; the player never types here.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class InputField : Selectable {
		public class SubmitEvent : UnityEvent<string> {
		}

		private string m_Text = "";
		private SubmitEvent m_OnEndEdit = new SubmitEvent();

		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } }

		// Zero means no limit; a longer text is cut to it.
		public int characterLimit { get; set; }

		public string text {
			get { return m_Text; }
			set {
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit) {
					v = v.Substring(0, characterLimit);
				}
				m_Text = v;
			}
		}
	}
}
