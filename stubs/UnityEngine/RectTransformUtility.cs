// Stand-in for the Unity engine (UnityEngine): RectTransformUtility, screen points into a RectTransform's local space, by the stand-in's orthographic mapping.
namespace UnityEngine {
	public static class RectTransformUtility {
		// The screen point goes to the world through cam (or as is, for an overlay canvas), then into rect's local space.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) {
			Vector3 world = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f)) : new Vector3(screenPoint.x, screenPoint.y, 0f);
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
