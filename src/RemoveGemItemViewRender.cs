/*
 * Renders one removal item row. refreshView shows the item's icon, name, description and owned
 * count, and sets the button to use or buy-and-use with a price. Clicking calls quickBuyBtn, which
 * runs the stored action and sends a removal request with the gem, tab and slot held in
 * GemEquipmentSession. The success response updates local item counts and cash, then redraws the
 * row.
 */
using System;
using data;
using UnityEngine;
using UnityEngine.UI;

public class RemoveGemItemViewRender : ARender
{
    /// <summary>
    /// refreshView sets this in both branches and quickBuyBtn calls it, so a row must be refreshed
    /// before its button does anything.
    /// </summary>
    private Action hBtnAction;
    private Button m_pButton;
    private int m_nCount;

    /// <summary>
    /// refreshView and UseItem both rely on this cached button.
    /// </summary>
    void Start()
    {
        m_pButton = transform.Find("Button_Get").GetComponent<Button>();
    }

    protected override void refreshView()
    {
        ShopItemVO data = this.data as ShopItemVO;

        m_nCount = PackService.GetInstance.GetUserItemCountByID(data.pItemVO.nID);
        transform.Find("Image_Icon").GetComponent<Image>().sprite = TResources.loadSprite(data.pItemVO.strIcon);
        transform.Find("Text_HasNum").GetComponent<Text>().text = LM.getText("com@ownNumber", m_nCount);
        transform.Find("Text_Name").GetComponent<Text>().text = data.pItemVO.strName;
        transform.Find("Text_Desc").GetComponent<Text>().text = data.pItemVO.strDesc;

        // When items are owned, the button reads use and is shown only if the item can be used
        // from inventory; the price panel is hidden.
        if (m_nCount > 0)
        {
            m_pButton.transform.Find("Panel_1/Text").GetComponent<Text>().text = LM.getText("com@use");
            m_pButton.gameObject.SetActive(data.pItemVO.bInventoryUse);
            transform.Find("Button_Get/Panel_2").gameObject.SetActive(false);
            hBtnAction = OnUseAction;
        }
        else
        {
            // When none are owned, the button reads buy and use and shows the shop price in its
            // second panel.
            m_pButton.transform.Find("Panel_1/Text").GetComponent<Text>().text = LM.getText("com@buyAndUse");
            m_pButton.transform.Find("Panel_2/Text").GetComponent<Text>().text = data.nPrice.ToString();
            transform.Find("Button_Get/Panel_2").gameObject.SetActive(true);
            hBtnAction = OnUseAction;
        }
    }

    void OnUseAction()
    {
        UseItem((this.data as ShopItemVO).pItemVO);
    }

    void UseItem(ItemVO pItemVO)
    {
        GemEquipmentSession equipSession = GemEquipmentSession.instance;
        // Subscribes when the request is sent; OnDestroy removes the handler.
        GemEquipmentService.instance.addEventListener("RSP_REMOVE_GEM_SUCCESS", OnUseSuccess);
        uint requestID = GemEquipmentService.instance.reqRemoveGem(equipSession.equipmentTabID, equipSession.gemID, equipSession.gemPosID, pItemVO.nID);
        // Links the button's loading state to this request's ID.
        ButtonLoading.show(requestID, m_pButton);
    }

    private void OnUseSuccess(TEvent pEvent)
    {
        CmdRspRemovedGemInfo info = pEvent.data as CmdRspRemovedGemInfo;


        // Stores the server's counts for the saver item, and for the removed gem when gm_uid is
        // non-zero, rather than adjusting them locally.
        PackService.GetInstance.SetUserItemCount(info.gem_saver_info.item_id, info.gem_saver_info.item_num);
        if (info.gem_info != null && info.gem_info.gm_uid != 0)
        {
            PackService.GetInstance.SetUserItemCount(info.gem_info.gm_uid, info.gem_info.gm_num);
        }

        // Cash can only go down here. With 500 stored and 450 returned, the balance becomes 450; a
        // return of 500 or more leaves it unchanged.
        if (info.cash < LoginService.Instance.loginInfo.home_user_data.base_info.cash)
            LoginService.Instance.updateCash(info.cash);

        // Redraws with the new owned count, which can switch the button between use and
        // buy-and-use.
        refreshView();
    }


    public void quickBuyBtn()
    {
        hBtnAction();
    }

    void OnDestroy()
    {
        GemEquipmentService.instance.removeEventListener("RSP_REMOVE_GEM_SUCCESS", OnUseSuccess);
    }
}
