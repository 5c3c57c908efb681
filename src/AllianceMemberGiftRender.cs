/*
 * Renders one gift offer from a ShopItemVO (icon, name, description and price). Clicking its buy
 * button sends that item as a gift to the member held by AllianceMemberGiftSession.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceMemberGiftRender : ARender {
    private Image m_pIcon;
    private Text  m_pNameText;
    private Text  m_pDescText;
    private Text  m_pPriceText;
    void Awake() {
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
        m_pDescText = transform.Find("Text_Desc").GetComponent<Text>();
        m_pPriceText = transform.Find("Button_Buy/Panel/Text").GetComponent<Text>();
    }

    protected override void onSetData() {
        // Draws at once when data is set, then clears _needRefreshView so no pending refresh stays
        // flagged.
        refreshView ();
        _needRefreshView = false;
    }

    protected override void refreshView() {
        ShopItemVO tShopItemVO = this.data as ShopItemVO;
        m_pIcon.sprite = TResources.loadSprite(tShopItemVO.pItemVO.strIcon, "png");
        m_pNameText.text = tShopItemVO.pItemVO.strName;
        m_pDescText.text = tShopItemVO.pItemVO.strDesc;
        // N0 adds group separators and no decimals, e.g. 12500 becomes "12,500" under an en-US
        // culture.
        m_pPriceText.text = tShopItemVO.nPrice.ToString("N0");
    }

    public void OnBuyBtnClick() {
        transform.Find("Button_Buy").gameObject.AddComponent<DisableButton>();
        AllianceMemberGiftSession.GetInstance.SendGift(data as ShopItemVO);
    }
}
