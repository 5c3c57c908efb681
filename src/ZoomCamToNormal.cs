using UnityEngine;

/// <summary>
/// Eases the main camera back to size 6.4 and then removes itself; in BattleScene it snaps to 6.4
/// at once.
/// </summary>
public class ZoomCamToNormal : MonoBehaviour {
	void Update () {
		Camera cam=Camera.main;
		if(Application.loadedLevelName=="BattleScene") {
			cam.orthographicSize=6.4f;
			Destroy(gameObject);
			return;
		}
		// Stops at 6.39, because easing by Lerp reaches 6.4 only slowly at the end.
		if(cam.orthographicSize<6.39f) {
			cam.orthographicSize=Mathf.Lerp(cam.orthographicSize,6.4f,Time.deltaTime*5f);
		}
		else {
			Destroy(gameObject);
		}

	}
}
