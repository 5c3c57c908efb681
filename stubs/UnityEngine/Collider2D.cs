// Stand-in for the Unity engine (UnityEngine): Collider2D, a 2D physics shape; nothing hits it.
namespace UnityEngine {
	public class Collider2D : Behaviour {
		// Nothing is simulated, so the bounds are an empty box at the object's position.
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
}
