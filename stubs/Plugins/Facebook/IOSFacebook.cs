// Stand-in for the Facebook SDK (6.x API): IOSFacebook, the iOS implementation (does nothing here).
using UnityEngine;

namespace Facebook {
	public class IOSFacebook : MonoBehaviour, IFacebook {
	}
}
