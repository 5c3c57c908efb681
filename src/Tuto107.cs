/*
 * Highlights the home button, and completes only when both the academy view and the academy detail
 * view are closed.
 */
using UnityEngine;

public class Tuto107 : ATuto {
	
	override protected GameObject getHighLightObject()
	{
		GameObject shouyeBtnObj = GameObject.Find ("BottomMenuView/bottomView/btns/homeBtn");//UnityEngine.GameObject
		if (shouyeBtnObj==null) {
			return null;
		}
		return shouyeBtnObj;
	}
	
	override public bool isComplete()
	{
		if(GameObject.Find ("AcademyView(Clone)") ==null &&
		   GameObject.Find ("AcademyDetailView(Clone)")==null){
			return true;
		}
		return false;
	}
}
