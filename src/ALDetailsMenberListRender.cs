/*
 * Fills one alliance member row from the string array in data: hero head and alliance level icons,
 * name, power, kills, and a message added to the rolling notice bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALDetailsMenberListRender : ARender
{
	protected override void refreshView ()
	{
		string[] arr = new string[6];
		// Expects at least six entries: 0 name, 1 hero head icon, 2 rolling message, 3 power, 4
		// kills, 5 alliance level icon; a shorter array throws.
		arr = this.data as string[];
		
		this.GetTUI<Image>("Panel_1/heroHeadImg").sprite = TResources.loadSprite ("icon/hero/head/" + arr[1], "png");
		this.GetTUI<Image>("Panel_1/txtPanel/LvImg").sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + arr[5], "png");
		this.GetTUI<Text>("Panel_1/txtPanel/nameTxt").text = arr[0];
		LM.setText (this.GetTUI<Text>("Panel_2/powerPanel/powerTxt"), "BattleUnitAttributeView@Text_Power", arr[3]);
		LM.setText (this.GetTUI<Text>("Panel_2/killTxtPanel/killTxt"), "com@kill:", arr[4]);
		this.transform.Find("Panel_1/txtPanel/rollingPanel").GetComponent<RollNoticeBarScript> ().AddMessage (arr[2], false);

	}

	public void imgOnclick(int flag) {
	}
}
