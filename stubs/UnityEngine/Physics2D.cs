// Stand-in for the Unity engine (UnityEngine): Physics2D, 2D ray queries; there is no physics world, so nothing is hit.
namespace UnityEngine {
	public static class Physics2D {
		public static RaycastHit2D GetRayIntersection(Ray ray) {
			return default(RaycastHit2D);
		}

		public static RaycastHit2D GetRayIntersection(Ray ray, float distance) {
			return default(RaycastHit2D);
		}

		public static RaycastHit2D[] GetRayIntersectionAll(Ray ray) {
			return new RaycastHit2D[0];
		}
	}
}
