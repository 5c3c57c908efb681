/*
 * Renders one shop item tile inside a directory row, showing its icon, name, price and star count.
 * Clicking the tile opens one of two popups for the item, chosen in onClickRender by the player's
 * alliance user level.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceShopDirectoryViewSubRender : ARender
{
    Image m_pIcon;
    Text m_pNameText;
    Text m_pNumText;
    Text m_pPriceText;

    public AllianceShopDirectoryViewSubRender()
    {

    }

    private void Awake()
    {
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pNameText = transform.Find("Text").GetComponent<Text>();
        m_pNumText = transform.Find("Panel_Star/Text").GetComponent<Text>();
        m_pPriceText = transform.Find("Panel_Price/Text").GetComponent<Text>();
    }

    protected override void onSetData()
    {
        refreshView();

        _needRefreshView = false;
    }

    protected override void refreshView()
    {
        AllianceShopItemVO pAllianceShopItemVO = this.data as AllianceShopItemVO;
        m_pIcon.sprite = TResources.loadSprite(pAllianceShopItemVO.pItemVO.strIcon);
        m_pNameText.text = pAllianceShopItemVO.pItemVO.strName;
        m_pPriceText.text = pAllianceShopItemVO.nPrice.ToString("N0");
        // The star number comes from the shop service's collection count for the product, not from
        // the item data itself.
        m_pNumText.text = AllianceShopService.GetInstance.GetAllianceShopDirectoryItemCollectionCountByID(pAllianceShopItemVO.nProductID).ToString();
    }

    public override void onClickRender()
    {
        // Members at user level 4 or above get the buy popup. Lower levels get the star popup; for
        // example, level 3 opens AllianceShopDirectoryStarView.
        if (AllianceMemberService.GetInstance.GetMyAllianceUser().user_level >= 4)
        {
            AllianceShopDirectorySelectView.Create().InitView(this.data as AllianceShopItemVO);
        }
        else
        {
            AllianceShopDirectoryStarView.Create().InitView(this.data as AllianceShopItemVO);
        }
    }
}
