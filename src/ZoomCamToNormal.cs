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
		// Stops within 0.01 of 6.4, because easing by Lerp reaches 6.4 only slowly at the end.
		if(Mathf.Abs(cam.orthographicSize-6.4f)>0.01f) {
			cam.orthographicSize=Mathf.Lerp(cam.orthographicSize,6.4f,Time.deltaTime*5f);
		}
		else {
			Destroy(gameObject);
		}

	}
}
