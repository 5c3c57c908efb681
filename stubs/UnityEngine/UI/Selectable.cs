// Stand-in for the Unity engine (UnityEngine.UI): Selectable, the base of the UI controls, holding interactable.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class Selectable : UIBehaviour {
		public enum Transition {
			None = 0,
			ColorTint = 1
		}

		private bool m_Interactable = true;
		private Transition m_Transition = Transition.ColorTint;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Transition transition { get { return m_Transition; } set { m_Transition = value; } }
	}
}
