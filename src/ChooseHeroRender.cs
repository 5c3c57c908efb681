/*
 * Clicking a render stores its position in the gem-equipment session.
 */
using UnityEngine;

public class ChooseHeroRender : ARender {

	public int renderSkillPos = 0;

	public override void onClickRender () {
		GemEquipmentSession.instance.chooseHeroRenderPos = renderSkillPos;
	}
}
