/*
 * Item row that also fills a nested list with the item's show list, drawing either a shop entry or
 * an owned item. The button buys one unit of a shop entry after a cash check, or uses an owned
 * item through HandleUseItemCommand, with no buff alert step in between. Each request attaches a
 * self-removing success listener that redraws the row, and OnDestroy detaches both listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShowItemRender : ARender
{

    private UnityEngine.UI.Button m_pButton;
    private UnityEngine.GameObject m_pPricePanel;

    private UnityEngine.UI.Image m_pIconImage;
    private SimpleVList m_pSimpleVList;
    private UnityEngine.UI.Text m_pBuyBtnText;
    private UnityEngine.UI.Text m_pDescText;
    private UnityEngine.UI.Text m_pNameText;
    private UnityEngine.UI.Text m_pNumText;
    private UnityEngine.UI.Text m_pPriceText;
    


    /// <summary>
    /// The row widgets are looked up under Panel and the nested list under List. A child missing
    /// from the prefab makes its GetComponent call throw here.
    /// </summary>
    void Awake()
    {
        m_pBuyBtnText = transform.Find("Panel/Button/Text").GetComponent<UnityEngine.UI.Text>();
        m_pButton = transform.Find("Panel/Button").GetComponent<UnityEngine.UI.Button>();
        m_pDescText = transform.Find("Panel/Text_Desc").GetComponent<UnityEngine.UI.Text>();
        m_pIconImage = transform.Find("Panel/Image_Icon").GetComponent<UnityEngine.UI.Image>();

        m_pNameText = transform.Find("Panel/Text_Name").GetComponent<UnityEngine.UI.Text>();
        m_pNumText = transform.Find("Panel/Text_Num").GetComponent<UnityEngine.UI.Text>();
        m_pPricePanel = transform.Find("Panel/Button/Panel").gameObject;
        m_pPriceText = transform.Find("Panel/Button/Panel/Text").GetComponent<UnityEngine.UI.Text>();


        m_pSimpleVList = transform.Find("List").GetComponent<SimpleVList>();


    }

    protected override void onSetData()
    {
        refreshView();
        _needRefreshView = false;
    }

    /// <summary>
    /// Data that is neither a ShopItemVO nor a PackItemVO leaves the row and its nested list
    /// unchanged.
    /// </summary>
    protected override void refreshView()
    {

        if (data is ShopItemVO)
        {
            ShopItemVO item = data as ShopItemVO;
            m_pPricePanel.gameObject.SetActive(true);
            int num = PackService.GetInstance.GetUserItemCountByID(item.pItemVO.nID);
            m_pIconImage.sprite = TResources.loadSprite(item.pItemVO.strIcon);
            m_pNameText.text = item.pItemVO.strName;
            m_pDescText.text = item.pItemVO.strDesc;
            // N0 shows the price with group separators and no decimals, e.g. 1500 becomes "1,500"
            // under an English culture.
            m_pPriceText.text = item.nPrice.ToString("N0");
            LM.setText(m_pBuyBtnText, "com@Buy");
            LM.setText(m_pNumText, "com@ownNumber", num);

            // The nested list is rebuilt from the item's show list on every redraw, in both
            // branches.
            m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(item.pItemVO.pShowItemList);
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
                LM.setText(m_pBuyBtnText, "com@use");
                LM.setText(m_pNumText, "com@ownNumber", num);
                // A count of 0 greys the button out, and bInventoryUse false hides it whatever the
                // count.
                m_pButton.interactable = num > 0;
                m_pButton.gameObject.SetActive(item.pItemVO.bInventoryUse);

                m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(item.pItemVO.pShowItemList);
            }
        }
    }

    /// <summary>
    /// Removes itself first, so each use request redraws this row once.
    /// </summary>
    void OnUseResult(TEvent pEvent) {

        PackService.GetInstance.RemoveEventListener("ON_USE_ITEM_SUCCESS", OnUseResult);
        refreshView();
    }


	public void OnBtnClick()
    {
        if (data is ShopItemVO)
        {
            ShopItemVO item = data as ShopItemVO;
            // Only a passing cash check sends the one-unit buy, and the listener is attached
            // before the request so an immediate success is not missed.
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
                UseItemData itemData = new UseItemData();
                itemData.pItemVO = (data as PackItemVO).pItemVO;
                itemData.pPreView = this.transform.root.gameObject;
                // The listener goes on before the command runs, so a success raised during Excute
                // still redraws this row.
                PackService.GetInstance.AddEventListener("ON_USE_ITEM_SUCCESS", OnUseResult);
                HandleUseItemCommand command = new HandleUseItemCommand();
                ButtonLoading.show(command.Excute(itemData), m_pButton);
            }
        }
    }

    /// <summary>
    /// Removes itself first, so each buy request redraws this row once, with the owned count
    /// updated.
    /// </summary>
    void OnBuyResult(TEvent pEvent) 
    {
        ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
        refreshView();
    }

    /// <summary>
    /// Both listeners are removed in case a buy or use request is still pending when the row is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        PackService.GetInstance.RemoveEventListener("ON_USE_ITEM_SUCCESS", OnUseResult);
        ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
    }
}
