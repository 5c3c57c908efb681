// Stand-in for the Unity engine (UnityEngine): GeometryUtility, a camera's view box and box tests, by the stand-in's orthographic mapping.
namespace UnityEngine {
	public static class GeometryUtility {
		private const float NearClip = 0.3f;
		private const float FarClip = 1000f;

		// Left, right, bottom, top, near, far; each normal points into the view.
		public static Plane[] CalculateFrustumPlanes(Camera camera) {
			Vector3 o = camera.transform.position;
			float halfW = camera.orthographicSize * camera.aspect;
			float halfH = camera.orthographicSize;
			return new Plane[] {
				new Plane(new Vector3(1f, 0f, 0f), new Vector3(o.x - halfW, o.y, o.z)),
				new Plane(new Vector3(-1f, 0f, 0f), new Vector3(o.x + halfW, o.y, o.z)),
				new Plane(new Vector3(0f, 1f, 0f), new Vector3(o.x, o.y - halfH, o.z)),
				new Plane(new Vector3(0f, -1f, 0f), new Vector3(o.x, o.y + halfH, o.z)),
				new Plane(new Vector3(0f, 0f, 1f), new Vector3(o.x, o.y, o.z + NearClip)),
				new Plane(new Vector3(0f, 0f, -1f), new Vector3(o.x, o.y, o.z + FarClip))
			};
		}

		// True unless the box lies wholly behind one of the planes.
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
			Vector3 lo = bounds.min;
			Vector3 hi = bounds.max;
			foreach (Plane p in planes) {
				Vector3 n = p.normal;
				float x = n.x >= 0f ? hi.x : lo.x;
				float y = n.y >= 0f ? hi.y : lo.y;
				float z = n.z >= 0f ? hi.z : lo.z;
				if (n.x * x + n.y * y + n.z * z + p.distance < 0f) {
					return false;
				}
			}
			return true;
		}
	}
}
