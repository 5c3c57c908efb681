/*
 * Logs the index and selected page every time the child SimpleTab raises its tab change event.
 */
using UnityEngine;

public class TabExample : MonoBehaviour {

	// Use this for initialization
	void Start () {

        transform.FindChild("SimpleTab").GetComponent<SimpleTab>().onTabChangeEvent += onTabChange;
	}


    private void onTabChange(int dex) {
        DebugUtil.Log("OnTabChange " + dex + "      " +  transform.FindChild("SimpleTab").GetComponent<SimpleTab>().selectedGameObject);
    }
}
