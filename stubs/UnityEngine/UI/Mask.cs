// Stand-in for the Unity engine (UnityEngine.UI): Mask, clipping its children to its shape (here nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class Mask : UIBehaviour {
	}
}
