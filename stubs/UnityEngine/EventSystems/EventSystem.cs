// Stand-in for the Unity engine (UnityEngine.EventSystems): EventSystem, the current one is the first enabled; ray casts find nothing, as nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.EventSystems {
	public class EventSystem : UIBehaviour {
		private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

		public static EventSystem current {
			get { return s_EventSystems.Count > 0 ? s_EventSystems[0] : null; }
		}

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) {
			raycastResults.Clear();
		}

		private void OnEnable() {
			s_EventSystems.Add(this);
		}

		private void OnDisable() {
			s_EventSystems.Remove(this);
		}
	}
}
