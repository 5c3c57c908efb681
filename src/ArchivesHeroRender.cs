/*
 * Fills one archive row from a HeroDieInfo held in the inherited data field, showing the hero head
 * icon by id, the kill time, the level and the owner name.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class ArchivesHeroRender : ARender {
	
	public ArchivesHeroRender() {
	}
	
	protected override void refreshView ()
	{
		// Expects data to be a HeroDieInfo, since any other type casts to null here.
		HeroDieInfo vo = this.data as HeroDieInfo;
		transform.Find("HeroImg").GetComponent<Image>().sprite = TResources.loadSprite("icon/hero/head/" + vo.show_info.id);
		transform.Find("TxtPanel/Txt_1").GetComponent<Text>().text = LM.getText("com@killTime") + TimeUtil.GetTimeFromStamp(vo.die_time, "yyy/MM/dd HH:mm");
		LM.setText(transform.Find("TxtPanel/Txt_2").GetComponent<Text>(), "com@Hero_Level", vo.show_info.level);
		transform.Find("TxtPanel/Txt_3").GetComponent<Text>().text = LM.getText("com@theOwner") + vo.show_info.uin_name;
	}
}
