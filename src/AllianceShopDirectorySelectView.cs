/*
 * Shows one alliance shop item in a popup where the player picks a quantity and buys it. Create
 * instantiates the prefab and Awake caches the child widgets and subscribes to the shop service's
 * item-change event. InitView stores the item and raises the invalidate flag, so the next Update
 * calls RefreshView, which fills the texts and caps the slider by how many units the alliance cash
 * can pay for. The slider callback reprices the buy button. Buying or clicking the background
 * destroys the popup, and OnDestroy then drops the subscription.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using data;

public class AllianceShopDirectorySelectView : MonoBehaviour,IPointerClickHandler
{
    AllianceShopItemVO m_pAllianceShopItemVO;

    Button m_pBuyButton;
    Image m_pIcon;
    /// <summary>
    /// Set by InitView and by every item-change event. Update turns it into a single RefreshView on
    /// the next frame, so several events in one frame cost only one redraw.
    /// </summary>
    bool m_bInvalidate;
    SliderInputBindUtil m_pSliderInputBindUtil;
    Text m_pDesc, m_pName, m_pNum, m_pPrice, m_pStarNum;

    public AllianceShopDirectorySelectView()
    {

    }

    void IPointerClickHandler.OnPointerClick(PointerEventData pPointerEventData)
    {
        // Only a click whose entered object is the ViewBG background closes the popup. Clicks that
        // land on the panel's own widgets fail this comparison and leave it open.
        if (pPointerEventData.pointerEnter == transform.Find("ViewBG").gameObject)
        {
            Destroy(gameObject);
        }
    }

    public static AllianceShopDirectorySelectView Create()
    {
        GameObject tPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopDirectorySelectView");

        GameObject tGameObject = GameObject.Instantiate(tPrefab) as GameObject;

        AllianceShopDirectorySelectView tAllianceShopDirectorySelectView = tGameObject.GetComponent<AllianceShopDirectorySelectView>();

        return tAllianceShopDirectorySelectView;
    }

	public void InitView(AllianceShopItemVO pAllianceShopItemVO)
    {
        m_pAllianceShopItemVO = pAllianceShopItemVO;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pBuyButton = transform.Find("Panel/Button_Buy").GetComponent<Button>();
        m_pDesc = transform.Find("Panel/Text_Desc").GetComponent<Text>();
        m_pIcon = transform.Find("Panel/Image_Icon").GetComponent<Image>();
        m_pName = transform.Find("Panel/Text_Name").GetComponent<Text>();
        m_pNum = transform.Find("Panel/Text_Num").GetComponent<Text>();
        m_pPrice = transform.Find("Panel/Button_Buy/Panel/Text").GetComponent<Text>();
        m_pSliderInputBindUtil = this.GetTUI<SliderInputBindUtil>("Panel");
        m_pStarNum = transform.Find("Panel/Button_Star/Text").GetComponent<Text>();

        // Added here and removed in OnDestroy with the same handler, so a destroyed popup stops
        // receiving item changes.
        AllianceShopService.GetInstance.AddEventListener("ON_ITEM_CHANGE", this.OnItemChange);
        
        // OnValueChange is passed as the slider's change callback with all three values zero.
        // RefreshView sets the real range once the item is known.
        m_pSliderInputBindUtil.Init(0, 0, 0, this.OnValueChange);
    }

    void OnValueChange(int nValue)
    {
        // The total price is the unit price times the chosen count, with group separators. For
        // example, price 250 and count 4 show 1,000.
        m_pPrice.text = (m_pAllianceShopItemVO.nPrice * nValue).ToString("N0");
    }

    void OnItemChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate == true)
        {
            RefreshView();
        }
    }

    void RefreshView()
    {
        // The flag is cleared before the redraw, so an event raised during it sets the flag again
        // and gets another pass.
        m_bInvalidate = false;
        m_pIcon.sprite = TResources.loadSprite(m_pAllianceShopItemVO.pItemVO.strIcon);
        m_pName.text = m_pAllianceShopItemVO.pItemVO.strName;
        m_pDesc.text = m_pAllianceShopItemVO.pItemVO.strDesc;
        LM.setText(m_pNum, "AllianceShopDirectorySelectView@Text_Num", AllianceShopService.GetInstance.GetAllianceShopItemCountByID(m_pAllianceShopItemVO.nProductID));
        // The star count is the number of entries in the item's collection list from the shop
        // service.
        m_pStarNum.text = AllianceShopService.GetInstance.GetAllianceShopDirectoryItemCollectionListByID(m_pAllianceShopItemVO.nProductID).Count.ToString();

        // The maximum count is alliance cash divided by unit price, truncated by the int cast. For
        // example, cash 1,000 and price 300 give 3.33, so 3.
        int tMaxNum = (int)((float)LoginService.Instance.loginInfo.union_data.union_cash / (float)m_pAllianceShopItemVO.nPrice);

        // With at least one affordable unit, the slider runs from 1 to the maximum, starts at 1,
        // and buying is enabled. Otherwise the range and selection are pinned to 0 and the buy
        // button is disabled; for example, cash 200 at price 300 gives 0.
        if (tMaxNum > 0)
        {
            m_pSliderInputBindUtil.SetMaxValue(tMaxNum);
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

    public void OnBuyBtnClick()
    {
        // Sends the product id and the slider's current count, then closes the popup at once
        // without waiting for a reply.
        AllianceShopService.GetInstance.AddItem(m_pAllianceShopItemVO.nProductID, m_pSliderInputBindUtil.nSelectValue);

        Destroy(gameObject);
    }

    public void OnStarBtnClick()
    {
        // Opens the item's star view on top of this popup, which stays open.
        AllianceShopDirectoryInfoView.Create().InitView(m_pAllianceShopItemVO);
    }

    private void OnDestroy()
    {
        AllianceShopService.GetInstance.RemoveEventListener("ON_ITEM_CHANGE", this.OnItemChange);
    }
}
