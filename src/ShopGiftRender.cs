/*
 * Renders one gift entry as an icon, a name and a count. The gift's type code selects which config
 * proxy looks up its id. Each branch copies that record's icon path and display name, and the icon
 * is then loaded from that path as a png sprite. Null data or an unlisted type code destroys the
 * entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopGiftRender:ARender
{
    private Image m_pIconImage;

    private Text m_pNameText;

    private Text m_pNumText;

    private void Awake()
    {
        this.m_pIconImage = this.GetTImage("Image_Icon");

        this.m_pNameText = this.GetTText("Text_Name");

        this.m_pNumText = this.GetTText("Text_Number");
    }

    protected override void refreshView()
    {
        var pGiftVO = this.data as GiftVO;

        // Returns at once so the fields below are never read from null data.
        if (pGiftVO == null)
        {
            GameObject.Destroy(this.gameObject);

            return;
        }

        // Both start empty so they stay assigned whichever branch runs.
        var strIcon = string.Empty;
        var strName = string.Empty;

        switch (pGiftVO.nType)
        {//装备
            case 11:
                var pEquipmentVO = EquipmentProxy.GetInstance.GetEquipmentVOByID(pGiftVO.nID);

                strIcon = pEquipmentVO.strIcon;

                strName = pEquipmentVO.strName;

                break;
            //核心
            case 12:
                var pForgeCoreVO = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(pGiftVO.nID);

                strIcon = pForgeCoreVO.strIcon;

                strName = pForgeCoreVO.strName;

                break;
            //零件
            case 13:
                var pForgePartVO = ForgePartConfProxy.GetInstance.GetForgePartVOByID(pGiftVO.nID);

                strIcon = pForgePartVO.strIcon;

                strName = pForgePartVO.strName;

                break;
            //宝石
            case 15:
                var pForgeJewelVO = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(pGiftVO.nID);

                strIcon = pForgeJewelVO.strIcon;

                strName = pForgeJewelVO.strName;

                break;
            //材料
            case 14:
                var pForgeMaterialVO = ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(pGiftVO.nID);

                strIcon = pForgeMaterialVO.strIcon;

                strName = pForgeMaterialVO.strName;

                break;
            //物品
            case 1:
                // Item configs are reached through the generic TInstance accessor rather than a
                // GetInstance member on the proxy type.
                var pItemVO = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(pGiftVO.nID);

                strIcon = pItemVO.strIcon;

                strName = pItemVO.strName;

                break;
            //联盟礼物
            case 17:
                var pAllianceGiftVO = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(pGiftVO.nID);

                strIcon = pAllianceGiftVO.strIcon;

                strName = pAllianceGiftVO.strName;

                break;
            // Only types 1, 11, 12, 13, 14, 15 and 17 have branches; any other code lands here.
            default:

                GameObject.Destroy(this.gameObject);

                break;
        }

        this.m_pIconImage.sprite = TResources.loadSprite(strIcon, "png");

        this.m_pNameText.text = strName;

        // The count is shown without digit grouping, so 1500 stays "1500".
        this.m_pNumText.text = pGiftVO.nCount.ToString();
    }
}
