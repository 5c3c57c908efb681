// Stand-in for the Unity engine (UnityEngine): PolygonCollider2D, a polygon-shaped 2D collider.
namespace UnityEngine {
	public class PolygonCollider2D : Collider2D {
	}
}
