/*
 * One level row in the detail list. Rows with an even renderOrder show the stripe image, and the
 * row that matches the current top research of its type gets the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class TecUpgradeDetailViewRender : ARender {
	public TecUpgradeDetailViewRender() {
	}
	
	protected override void refreshView ()
	{
		TecAdvancedVO vo = data as TecAdvancedVO;
		transform.Find("Panel/lvTxt").GetComponent<Text>().text = vo.level.ToString();
		transform.Find("Panel/descTxt").GetComponent<Text>().text = vo.fucDesc;
		GetComponent<Image>().enabled = renderOrder%2 == 0;
		transform.Find("bg").gameObject.SetActive(vo.id == AcademyService.instance.getTopTecOfType(vo.type).id);
	}
}
