/*
 * Highlights the QuestTypeRender1 entry in the quest type view, and completes when the base quest
 * view opens.
 */
using UnityEngine;

public class Tuto14 : ATuto {
	override protected GameObject getHighLightObject()
	{
		GameObject btnObj = GameObject.Find ("QuestTypeView(Clone)/mask/list/QuestTypeRender1");
		if (btnObj == null)
		{
			return null;
		}
		return btnObj;
	}
	
	override public bool isComplete()
	{
		return GameObject.Find("BaseQuestView(Clone)") !=null;
	}
}
