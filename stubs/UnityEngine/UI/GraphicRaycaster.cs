// Stand-in for the Unity engine (UnityEngine.UI): GraphicRaycaster, finding the UI under a point (here none, as nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class GraphicRaycaster : UIBehaviour {
	}
}
