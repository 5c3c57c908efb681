/*
 * Draws one permission row from a two-string array: a label, plus a tick or cross image chosen by
 * the second value.
 */
using UnityEngine;

public class ALAuthorityRender : ARender {

	override protected void refreshView(){
		string[] strArr = data as string[];
		transform.Find ("Text").GetComponent<UnityEngine.UI.Text> ().text = strArr [0];
		// Only "1" shows trueImg; any other value, such as "0", shows falseImg.
		if (strArr [1] == "1") {
			transform.Find ("falseImg").gameObject.SetActive (false);
			transform.Find ("trueImg").gameObject.SetActive (true);
		} else {
			transform.Find ("falseImg").gameObject.SetActive (true);
			transform.Find ("trueImg").gameObject.SetActive (false);
		}
		
		// Even rows get a fully transparent background; odd rows keep the prefab's colour.
		if (renderOrder % 2 == 0) {
			((Component)transform).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, 0);
		}
		
	}
}
