/*
 * Scales the attached orthographic camera's size once at start by the screen height divided by the
 * standard resolution height.
 */
using UnityEngine;

public class AdjustCamSize : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DebugUtil.Log(UnityEngine.Screen.height);
		GetComponent<Camera>().orthographicSize *= (float)UnityEngine.Screen.height/GameConfig.STANDARD_RESOLUTION.y;
	}
	
}
