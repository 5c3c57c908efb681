// Stand-in for the Unity engine (UnityEngine): Collider, a 3D physics shape; nothing hits it.
namespace UnityEngine {
	public class Collider : Component {
	}
}
