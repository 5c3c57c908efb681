/*
 * Loads and instantiates the first authority screen prefab; Start sets the localized title and
 * schedules a refresh that does nothing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ALAuthority1stView : MonoBehaviour {

	public static ALAuthority1stView create() {
		GameObject go = Resources.Load<GameObject> ("ui/alliance/ALAuthority1stView");
		GameObject o = Instantiate (go) as GameObject;
		return o.GetComponent<ALAuthority1stView> ();
	}
	
	void Start () {	
		LM.setText (this.GetTText ("ViewTopUI/nameTxt"), "com@authority");
		
		CancelInvoke ("refreshView");
		Invoke ("refreshView", 0.015f);
	}
	
	void refreshView () {
	}
}
