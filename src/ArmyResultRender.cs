/*
 * Fills one battle-result row from an ArmyResult. It looks up the unit by its type to get the icon
 * and name, then shows how many troops were lost and how many are left.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class ArmyResultRender : ARender
{
	protected override void refreshView(){
		ArmyResult realData = (ArmyResult)data;
		if(realData == null)
			return;
		BattleUnitVO vo =  BattleUnitProxy.instance.getUnitVOByID(realData.type);
		transform.Find("icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(vo.icon) ;
		
		transform.Find("nameTxt").GetComponent<Text>().text = vo.name;
		transform.Find("loseTxt").GetComponent<Text>().text = realData.armylose+"";
		transform.Find("leftTxt").GetComponent<Text>().text = realData.armyleft + "";
	}
}
