/*
 * Highlights the bottom menu home button and never reports completion, so the manager stays on
 * this step.
 */
using UnityEngine;

public class GoBattleTuto : ATuto {
	
	override protected GameObject getHighLightObject()
	{
		return GameObject.Find("BottomMenuView/bottomView/btns/homeBtn").gameObject;
	}

	override public bool isComplete()
	{
		return false;
	}
}
