/*
 * Highlights the top button image of the base quest view only while it is active. It completes
 * once mission 2 appears in the player's base_got_mission list.
 */
using UnityEngine;

public class Tuto15 : ATuto {
	override protected GameObject getHighLightObject()
	{
		GameObject btnObj = GameObject.Find ("BaseQuestView(Clone)/Mask/List/Panel_Top/Panel/Button/Image");
		if (btnObj != null && btnObj.activeSelf)
		{
			return btnObj;
		}
		return null;
	}

	override public bool isComplete()
	{
		if (LoginService.Instance.loginInfo.home_user_data.mission_info.base_got_mission.IndexOf (2) != -1) {
			return true;
		}
		return false;
	}
}
