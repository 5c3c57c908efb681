// Stand-in for the Unity engine (UnityEngine.UI): ToggleGroup, joining the toggles under it that name it as their group into one choice.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class ToggleGroup : UIBehaviour {
		// Turns off each other toggle of the group once toggle is turned on.
		public void NotifyToggleOn(Toggle toggle) {
			foreach (Toggle other in GetComponentsInChildren<Toggle>()) {
				if (other != toggle && other.group == this) {
					other.isOn = false;
				}
			}
		}
	}
}
