/*
 * Highlights the home button, and completes once the base quest view is no longer open.
 */
using UnityEngine;

public class Tuto16 : ATuto {
	override protected GameObject getHighLightObject()
	{
		GameObject btnObj = GameObject.Find ("BottomMenuView/bottomView/btns/homeBtn");
		if (btnObj == null)
		{
			return null;
		}
		return btnObj;
	}
	
	override public bool isComplete()
	{
		return GameObject.Find("BaseQuestView(Clone)") ==null;
	}
}
