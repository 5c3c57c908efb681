/*
 * Shows a test alert on start; each button just logs.
 */
using UnityEngine;

public class TestUI : MonoBehaviour {

	void Start () {
		Alert.Show ("test", (a) => {
			DebugUtil.Log ("ok");
		}, (a) => {
			DebugUtil.Log ("cancel");
		});
	}
	
	void Update () {
	
	}
}
