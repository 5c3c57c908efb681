/*
 * Highlights the bottom menu mission button, and completes when the quest type view opens.
 */
using UnityEngine;

public class Tuto13 : ATuto {
	
	override protected GameObject getHighLightObject()
	{
		GameObject bottomBtnObj = GameObject.Find ("BottomMenuView/bottomView/btns/missionBtn");//UnityEngine.GameObject
		if (bottomBtnObj==null) {
			return null;
		}
		return bottomBtnObj;
	}
	
	override public bool isComplete()
	{
		return GameObject.Find("QuestTypeView(Clone)") !=null;
	}
}
