// Stand-in for the Unity engine (UnityEngine): Physics, 3D ray casts; there is no physics world, so nothing is hit.
namespace UnityEngine {
	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = default(RaycastHit);
			return false;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = default(RaycastHit);
			return false;
		}
	}
}
