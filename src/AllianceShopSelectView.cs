/*
 * A popup for buying one alliance shop item. Create instantiates the prefab and InitView supplies
 * the item; the first Update after that fills the icon, name, description and quantity slider. The
 * quantity ceiling is recomputed on every ON_ITEM_CHANGE event from AllianceShopService. The
 * chosen count is sent through AllianceShopService.BuyItem, and then the popup destroys itself.
 * Clicking the background closes it without buying.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/*
* @Description: 同盟商店选中界面
*/
public class AllianceShopSelectView : MonoBehaviour, IPointerClickHandler {

	#region Function

    /// <summary>
    /// 商品信息
    /// </summary>
    private AllianceShopItemVO m_pAllianceShopItemVO;
    #endregion

    #region UI
    /// <summary>
    /// 购买按钮
    /// </summary>
    private Button m_pBuyButton;

    /// <summary>
    /// 商品图标
    /// </summary>
    private Image m_pIcon;

    /// <summary>
    /// 选择
    /// </summary>
    private SliderInputBindUtil m_pSliderInputBindUtil;

    private Text m_pDesc;
    /// <summary>
    /// 商品名字
    /// </summary>
    private Text m_pName;

    private Text m_pPrice;
    #endregion

    #region SELF
    /// <summary>
    /// 刷新界面用
    /// </summary>
    private bool m_bInvalidate = false;

    /// <summary>
    /// 鼠标点击
    /// </summary>
    /// <param name="pPointerEventData">事件数据</param>
    void IPointerClickHandler.OnPointerClick(PointerEventData pPointerEventData)
    {
        //关闭界面
        if(pPointerEventData.pointerEnter == transform.Find("ViewBG").gameObject)
        {
            // Only a click whose entered object is the ViewBG background closes the popup. Clicks
            // on anything else, such as the inner panel, leave it open.
            GameObject.Destroy(gameObject);
        }
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <returns></returns>
    public static AllianceShopSelectView Create()
    {
		GameObject pResource = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopSelectView");
		GameObject go = Instantiate (pResource) as GameObject;
		// Awake runs during Instantiate for an active prefab, so the UI references are already
		// bound when the caller invokes InitView on the result.
		AllianceShopSelectView view = go.GetComponent<AllianceShopSelectView> ();

        return view;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="pAllianceShopItemVO">对象</param>
    public void InitView(AllianceShopItemVO pAllianceShopItemVO)
    {
        m_pAllianceShopItemVO = pAllianceShopItemVO;
        // Drawing is deferred to Update. RefreshView reads m_pAllianceShopItemVO, so the item must
        // be set here before that refresh runs.
        m_bInvalidate = true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        m_pBuyButton = transform.Find("Panel/Button_Buy").GetComponent<Button>();
        m_pDesc = transform.Find("Panel/Text_Desc").GetComponent<Text>();
        m_pIcon = transform.Find("Panel/Image_Icon").GetComponent<Image>();
        m_pName = transform.Find("Panel/Text_Name").GetComponent<Text>();
        m_pPrice = transform.Find("Panel/Button_Buy/Panel/Text").GetComponent<Text>();
        m_pSliderInputBindUtil = this.GetTUI<SliderInputBindUtil>("Panel");

        AllianceShopService.GetInstance.AddEventListener(AllianceShopService.ON_ITEM_CHANGE, OnItemChange);
        m_pSliderInputBindUtil.Init(0, 0, 0, OnValueChange,OnBtnClick);
    }

    /// <summary>
    /// 选中按钮点击
    /// </summary>
    private void OnBtnClick()
    {
        // A maximum of zero means the player can afford none or none is in stock, so the click
        // shows a notice instead.
        if(m_pSliderInputBindUtil.NumberSlider.maxValue == 0)
        {
            Alert.Show(null,LM.getText("AllianceShopSelectView@Alert"));

        }
    }

    private void OnValueChange(int nValue)
    {
        // Shows the total cost for the selected count. For example, price 60 at count 3 shows 180,
        // with digit grouping from the N0 format.
        m_pPrice.text = (m_pAllianceShopItemVO.nPrice * nValue).ToString("N0");
    }

    private void OnItemChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        if(m_bInvalidate)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshView()
    {
        m_bInvalidate = false;
        m_pIcon.sprite = TResources.loadSprite(m_pAllianceShopItemVO.pItemVO.strIcon);
        m_pName.text = m_pAllianceShopItemVO.pItemVO.strName;
        m_pDesc.text = m_pAllianceShopItemVO.pItemVO.strDesc;
        int nMaxAddCount = 0;
        // This is how many units the player's alliance points can pay for, truncated. For example,
        // 250 points at price 60 gives 4.16, so 4.
        int nBuyMaxCount = (int)((float)AllianceMemberService.GetInstance.GetMyAlliancePoint() / (float)m_pAllianceShopItemVO.nPrice);
        // Type 0 items are limited only by points. Other types are also capped by the store's
        // current count: 2 in stock and 4 affordable gives min(2, 4) = 2.
        if(m_pAllianceShopItemVO.nType == 0)
        {
            nMaxAddCount = nBuyMaxCount;
        }
        else
        {
            nMaxAddCount = Mathf.Min(AllianceShopService.GetInstance.GetAllianceShopItemCountByID(m_pAllianceShopItemVO.nProductID),nBuyMaxCount);
        }

        // When nothing is allowed, the slider is pinned at 0 and the buy button is made
        // non-interactable, so no zero-count purchase is offered.
        if(nMaxAddCount > 0)
        {
            m_pSliderInputBindUtil.SetMaxValue(nMaxAddCount);
            m_pSliderInputBindUtil.SetMinValue(1);
            m_pSliderInputBindUtil.nSelectValue = 1;
            m_pBuyButton.interactable = true;
        }
        else
        {
            m_pSliderInputBindUtil.SetMaxValue(0);
            m_pSliderInputBindUtil.SetMinValue(0);
            m_pSliderInputBindUtil.nSelectValue = 0;
            m_pBuyButton.interactable = false;
        }

    }

    /// <summary>
    /// 购买按钮点击
    /// </summary>
    public void OnBuyBtnClick()
    {
        // Only sends the request. The local store list, points and pack change later, when the
        // server's item-change message is handled by the service.
        AllianceShopService.GetInstance.BuyItem(m_pAllianceShopItemVO.nProductID,m_pSliderInputBindUtil.nSelectValue);
        GameObject.Destroy(gameObject);
    }


    /// <summary>
    /// 释放
    /// </summary>
    private void OnDestroy()
    {
        // The service singleton outlives the popup, so the listener must be removed here or
        // OnItemChange would keep being called on a destroyed object.
        AllianceShopService.GetInstance.RemoveEventListener(AllianceShopService.ON_ITEM_CHANGE,OnItemChange);
    }
	#endregion

}
