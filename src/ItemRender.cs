/*
 * Draws one row for either a shop entry or an owned item and runs the row's single button. For a
 * ShopItemVO the button buys one unit after a cash check. For a PackItemVO it uses the item, first
 * going through a buff alert when the item's function is in the configured buff list. Each request
 * registers a success listener that removes itself and redraws the row, and OnDestroy removes both
 * listeners in case the row is destroyed while a request is pending.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemRender : ARender
{

    private UnityEngine.UI.Button m_pButton;
    private UnityEngine.GameObject m_pPricePanel;

    private UnityEngine.UI.Image m_pIconImage;
    private UnityEngine.UI.Text m_pBtnText;
    private UnityEngine.UI.Text m_pDescText;
    private UnityEngine.UI.Text m_pNameText;
    private UnityEngine.UI.Text m_pNumText;
    private UnityEngine.UI.Text m_pPriceText;

    void Awake()
    {
        m_pButton = transform.Find("Button").GetComponent<UnityEngine.UI.Button>();
        m_pBtnText = transform.Find("Button/Text").GetComponent<UnityEngine.UI.Text>();
        m_pDescText = transform.Find("Text_Desc").GetComponent<UnityEngine.UI.Text>();
        m_pIconImage = transform.Find("Image_Icon").GetComponent<UnityEngine.UI.Image>();

        m_pNameText = transform.Find("Text_Name").GetComponent<UnityEngine.UI.Text>();
        m_pNumText = transform.Find("Text_Num").GetComponent<UnityEngine.UI.Text>();
        m_pPricePanel = transform.Find("Button/Panel").gameObject;
        m_pPriceText = transform.Find("Button/Panel/Text").GetComponent<UnityEngine.UI.Text>();
    }

    protected override void onSetData()
    {
        refreshView();
        _needRefreshView = false;
    }

    protected override void refreshView()
    {
        // The highlight frame is hidden at the start of every redraw and shown again only for the
        // owned item whose ID equals ScrollToSpecialItem.itemID, so a redraw never keeps a
        // highlight left from earlier data.
        transform.Find("frame").gameObject.SetActive(false);
        
        if (data is ShopItemVO)
        {
            ShopItemVO item = data as ShopItemVO;
            m_pPricePanel.gameObject.SetActive(true);
            int num = PackService.GetInstance.GetUserItemCountByID(item.pItemVO.nID);
            m_pIconImage.sprite = TResources.loadSprite(item.pItemVO.strIcon);
            m_pNameText.text = item.pItemVO.strName;
            m_pDescText.text = item.pItemVO.strDesc;
            // N0 adds group separators and drops decimals, e.g. a price of 12500 shows as "12,500"
            // under an English culture.
            m_pPriceText.text = item.nPrice.ToString("N0");
            LM.setText(m_pBtnText, "com@Buy");
            LM.setText(m_pNumText, "com@ownNumber", num);
        }
        else
        {
            if (data is PackItemVO)
            {
                PackItemVO item = data as PackItemVO;
                m_pPricePanel.gameObject.SetActive(false);
                int num = PackService.GetInstance.GetUserItemCountByID(item.pItemVO.nID);
                m_pIconImage.sprite = TResources.loadSprite(item.pItemVO.strIcon);
                m_pNameText.text = item.pItemVO.strName;
                m_pDescText.text = item.pItemVO.strDesc;
                LM.setText(m_pBtnText, "com@use");
                LM.setText(m_pNumText, "com@ownNumber", num);
                // The button is greyed out when the player owns none (count 0) and hidden
                // altogether when the item's bInventoryUse is false, whatever the count.
                m_pButton.interactable = num > 0;
                m_pButton.gameObject.SetActive(item.pItemVO.bInventoryUse);

                if ((data as PackItemVO).pItemVO.nID == ScrollToSpecialItem.itemID)
                {
                    transform.Find("frame").gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Detaches itself before redrawing, so one use request causes one redraw of this row and later
    /// success events do not reach it.
    /// </summary>
    void OnUseResult(TEvent pEvent) 
    {

        PackService.GetInstance.RemoveEventListener("ON_USE_ITEM_SUCCESS", OnUseResult);
        refreshView();
    }

	public void OnBtnClick()
    {
        if (data is PackItemVO)
        {
            ItemVO item = (data as PackItemVO).pItemVO;

            // buff_item_func holds function IDs separated by '|', e.g. "3|7" splits to [3, 7]. An
            // item whose nItemFunc appears in that list goes to the buff alert; any other item
            // runs the action directly.
            if (SplitToList.Split<int>(ParamConfProxy.instance.getParam("buff_item_func"),'|').IndexOf(item.nItemFunc) != -1 )
            {
                // BtnAction is handed over as the continuation. When the alert call returns true
                // the click ends here, and the action runs only if that call invokes it.
                if (BuffService.GetInstance.ShowBuffAlert(item, BtnAction))
                {
                    return;
                }
            }
        }

        BtnAction();
    }

    void BtnAction()
    {
        if (data is ShopItemVO)
        {
            ShopItemVO item = data as ShopItemVO;
            // The buy request goes out only when the cash check passes. The listener is attached
            // before the request is sent, so a success raised during the call still reaches this
            // row.
            if (HandleOpenShopCommand.CheckCashAndGoShop(item.nPrice, this.transform.root.gameObject))
            {
                ShopService.GetInstance.AddEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
                ButtonLoading.show(ShopService.GetInstance.BuyItem(item, 1, true), m_pButton);
            }
        }
        else
        {
            if (data is PackItemVO)
            {
                // The item and this screen's root object are bundled into UseItemData for the use
                // command, and the success listener is attached before the command runs.
                UseItemData itemData = new UseItemData();
                itemData.pItemVO = (data as PackItemVO).pItemVO;
                itemData.pPreView = this.transform.root.gameObject;
                PackService.GetInstance.AddEventListener("ON_USE_ITEM_SUCCESS", OnUseResult);
                HandleUseItemCommand command = new HandleUseItemCommand();
                ButtonLoading.show(command.Excute(itemData), m_pButton);
            }
        }
    }

    void OnBuyResult(TEvent pEvent)
    {
        ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
        refreshView();
    }

    void OnDestroy()
    {
        PackService.GetInstance.RemoveEventListener("ON_USE_ITEM_SUCCESS", OnUseResult);
        ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
    }
}
