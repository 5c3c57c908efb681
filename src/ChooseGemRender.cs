/*
 * Renders one gem entry in the inlay gem list: the gem icon, the owned count and a frame from the
 * gem's level icon. Clicking stores the gem in the session's chooseGemToInlayGem, which
 * EquipmentInlayAlertView sends with its inlay request, and selection toggles the selectedImg
 * highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseGemRender : ARender {

    protected override void refreshView() {
        ForgeJewelAdvancedVO vo = this.data as ForgeJewelAdvancedVO;
        this.GetTUI<Image>("Image").sprite = TResources.loadSprite(vo.pForgeJewelVO.strIcon, "png");
        this.GetTUI<Text>("Text").text = vo.pGemOrMaterialInfo.gm_num.ToString();
        transform.GetComponent<Image>().sprite = TResources.loadSprite(vo.pForgeJewelVO.strLevelIcon, "png");
    }

    public override void onClickRender() {
        ForgeJewelAdvancedVO forgeAdvancedVO = this.data as ForgeJewelAdvancedVO;
        GemEquipmentSession.instance.chooseGemToInlayGem = forgeAdvancedVO;
    }
    public override void onSelect() {
        base.onSelect();
        transform.Find("selectedImg").gameObject.SetActive(true);
    }
    public override void onDisSelect() {
        base.onDisSelect();
        transform.Find("selectedImg").gameObject.SetActive(false);
    }
}
