/*
 * Each time the object is enabled, selects tab dex on its SimpleTab component.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetChooseTab : MonoBehaviour {

    public int dex = 0;

	void OnEnable () {
        GetComponent<SimpleTab>().refreshUI(dex);
	}
}
