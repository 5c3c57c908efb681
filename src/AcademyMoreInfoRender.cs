/*
 * Renders one advancement level row with its param divided by 100 plus a percent sign, and its
 * level. The row turns red when that level equals the selected building's current level.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using DG.Tweening;

public class AcademyMoreInfoRender:ARender
{
	protected override void refreshView() {
		BuildAdvancedVO vo = data as BuildAdvancedVO;
		transform.Find("valueTxt").GetComponent<Text>().text = (vo.param / 100) + "%";
		transform.Find("keyTxt").GetComponent<Text>().text = vo.level.ToString();

		if(BuildingSession.instance.selectedBuildingVO.advancedVO.level == vo.level) {
			GetComponent<Image>().color = Color.red;
		}
	}
}
