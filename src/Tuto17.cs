/*
 * Highlights the suggested base quest button, and completes when a build indicator instance
 * appears.
 */
using UnityEngine;

public class Tuto17 : ATuto {
	override protected GameObject getHighLightObject()
	{
		GameObject btnObj = GameObject.Find ("SuggestBaseQuestView/Panel/Button");
		if (btnObj == null)
		{
			return null;
		}
		return btnObj;
	}
	
	override public bool isComplete()
	{
		return GameObject.Find("BuildIndicator(Clone)") !=null;
	}
}
