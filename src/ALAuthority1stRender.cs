/*
 * Opens the second authority view on click, sets this screen's root as its previous view, and
 * picks the rank to show from the clicked panel's name.
 */
using UnityEngine;

public class ALAuthority1stRender : ARender {
	
	override public void onClickRender(){
		ALAuthority2ndView view = ALAuthority2ndView.create ();
		view.GetComponent<PreView> ().preView = this.transform.root.gameObject;
		
		string s = this.gameObject.ToString();
		// Unity's ToString gives "name (Type)", so Panel_1 maps to rank 5 and Panel_5 to rank 1;
		// any other name leaves data unset, and no refresh is scheduled.
		switch (s) {
		case "Panel_1 (UnityEngine.GameObject)":
			view.data = 5;
			break;
		case "Panel_2 (UnityEngine.GameObject)":
			view.data = 4;
			break;
		case "Panel_3 (UnityEngine.GameObject)":
			view.data = 3;
			break;
		case "Panel_4 (UnityEngine.GameObject)":
			view.data = 2;
			break;
		case "Panel_5 (UnityEngine.GameObject)":
			view.data = 1;
			break;
		default:
			break;
		}
	}
	
	override protected void refreshView(){
		
	}
}
