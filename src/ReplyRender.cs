/*
 * Fills one chat reply row from a UserSpeakInfo: the speaker's head on the self or other side,
 * alliance-level and VIP badges, a name line, the message and its age. refreshView is the ARender
 * override and reads the row's data, which must be a UserSpeakInfo.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

public class ReplyRender : ARender
{
	protected override void refreshView()
	{
		UserSpeakInfo info=data as UserSpeakInfo;

		// Replies by the logged-in player show the head on the self side, and the other side is
		// hidden, so a reused row never shows both.
		if(info.user_id==LoginService.Instance.userID)
		{
			transform.Find("otherImgPanel").gameObject.SetActive(false);
			transform.Find("selfImgPanel").gameObject.SetActive(true);
			GetTUI<Image>("selfImgPanel/Image").sprite = TResources.loadSprite("icon/head/"+info.user_pic,"png");
		}
		else
		{
			transform.Find("otherImgPanel").gameObject.SetActive(true);
			transform.Find("selfImgPanel").gameObject.SetActive(false);
			GetTUI<Image>("otherImgPanel/Image").sprite = TResources.loadSprite("icon/head/"+info.user_pic,"png");
		}

		// Badge objects are hidden when the level is zero or less and shown again otherwise, so
		// a reused row reflects the current speaker.
		if (info.union_level > 0) {
			transform.Find("TxtPanel/Panel_1/unionLvImg").gameObject.SetActive(true);
			GetTUI<Image>("TxtPanel/Panel_1/unionLvImg").sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + info.union_level, "png");
		} else {
			transform.Find("TxtPanel/Panel_1/unionLvImg").gameObject.SetActive(false);
		}
		if (info.vip_level > 0) {
			transform.Find("TxtPanel/Panel_1/VIPImg").gameObject.SetActive(true);
			GetTUI<Image>("TxtPanel/Panel_1/VIPImg").sprite = TResources.loadSprite("icon/vip/" + info.vip_level , "png");
		} else {
			transform.Find("TxtPanel/Panel_1/VIPImg").gameObject.SetActive(false);
		}

		// Speakers from the player's home server get no server prefix and others do; e.g. server
		// 12, alliance AB and name N give "#12 (AB)N".
		if(info.server_id == LoginService.Instance.loginInfo.home_user_data.base_info.base_k)
		{
			GetTUI<Text>("TxtPanel/Panel_1/Text").text = info.union_nick.Length>0?"("+info.union_nick+")"+info.user_name:info.user_name;
		}
		else
		{
			GetTUI<Text>("TxtPanel/Panel_1/Text").text =info.union_nick.Length <=0? 
				"#"+info.server_id +" "+info.user_name:
					"#"+ info.server_id +" ("+info.union_nick+")"+info.user_name;
		}
		GetTUI<Text>("TxtPanel/Panel_2/Text").text = info.desc;
		
		// speak_time is shown relative to now through TimeUtil.
		GetTUI<Text>("TxtPanel/Panel_3/Text").text = TimeUtil.GetTimeFromNowString(info.speak_time);
	}
	
	
}
