/*
 * Clamps the camera so its orthographic view stays on a 30 by 20 map: x spans -15 to 15, y spans 0
 * to 20, and the bottom may overshoot. On any axis where the view is larger than the map, the
 * camera is centred instead.
 */
using UnityEngine;

public class RestrainBoundaryForBuilding : RestrainBoundary {

	void Start() {
		mapW = 30f;
		mapH = 20f;
		_cam = Camera.main;
	}

	public override Vector3 getRestrainedPos(Camera cam, Vector3 camPos) {
		float viewH = cam.orthographicSize * 2f;
		float viewW = viewH * cam.aspect;
		if (camPos.x - viewW / 2f < -mapW / 2f) {
			camPos.x = viewW / 2f - mapW / 2f;
		} else if (camPos.x + viewW / 2f > mapW / 2f) {
			camPos.x = -viewW / 2f + mapW / 2f;
		}
		// The overshoot scales with zoom: at orthographic size 6.4 it is 2, so the lowest camera y
		// is 6.4 - 2 = 4.4.
		float bottomOffset = 2f * (cam.orthographicSize / 6.4f);
		if (camPos.y < viewH / 2f - bottomOffset) {
			camPos.y = viewH / 2f - bottomOffset;
		} else if (camPos.y > mapH - viewH / 2f) {
			camPos.y = mapH - viewH / 2f;
		}
		if (viewH >= mapH) {
			camPos.y = mapH / 2f;
		}
		if (viewW >= mapW) {
			camPos.x = 0f;
		}
		return camPos;
	}
}
