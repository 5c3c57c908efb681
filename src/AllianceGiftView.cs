/*
 * Runs the alliance gift window, which has a slider showing the gift level and points and a list
 * of rows drawn by AllianceGiftRender. InitView requests the gift history and marks the view
 * dirty. The received, opened, cleaned and history events from AllianceGiftService rebuild the
 * list sorted by instance id and mark it dirty again. Update then redraws the level text and
 * slider once per mark. Listeners added in Awake are removed in OnDestroy with the same handler.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using System;
using System.Collections.Generic;

/// <summary>
/// 联盟礼物
/// </summary>
public class AllianceGiftView : MonoBehaviour
{
    private GameObject m_pLoadPanel;
    private SimpleVList m_pSimpleVList;

    //进度
    private Slider m_pSlider;

    //进度文本
    private Text m_pLevelText;

    //总数量
    private Text m_pNumText;

    //刷新UI标识
    private bool m_bInvalidate;

    public static AllianceGiftView Create()
    {
        // Loads the prefab from Resources and instantiates it. The instance must carry an
        // AllianceGiftView component, or null is returned.
        GameObject pPrefab = Resources.Load<GameObject>("ui/alliance/alliancegift/AllianceGiftView");
        GameObject pView = Instantiate(pPrefab) as GameObject;
        AllianceGiftView pc = pView.GetComponent<AllianceGiftView>();

        return pc;
    }

    public void InitView(GameObject pPreView = null)
    {
        // Requires a PreView component on the same object, which keeps the view to return to.
        transform.GetComponent<PreView>().preView = pPreView;

        // The history reply arrives later through OnGiftChange. Until a successful reply, the load
        // panel stays visible.
        AllianceGiftService.GetInstance.ReqGiftInfo();
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pLoadPanel = this.GetTGameObject("Mask/Panel_Load");
        m_pLevelText = transform.Find("Panel_Info/Slider/Text_Level").GetComponent<Text>();
        m_pNumText = transform.Find("Panel_Info/Slider/Text_Value").GetComponent<Text>();
        m_pSimpleVList = transform.Find("Mask/List").GetComponent<SimpleVList>();
        m_pSlider = transform.Find("Panel_Info/Slider").GetComponent<Slider>();

        // The string literals equal the service's event constants, so renaming a constant breaks
        // these listeners silently.
        AllianceGiftService.GetInstance.AddEventListener("ON_RECEIVE_ALLIANCE_GIFT", OnGiftChange);
        AllianceGiftService.GetInstance.AddEventListener("ON_OPEN_GIFT_SUCCESS", OnGiftChange);
        AllianceGiftService.GetInstance.AddEventListener("ON_CLEAN_GIFT_SUCCESS", OnGiftChange);
        AllianceGiftService.GetInstance.AddEventListener("ON_GET_USER_GIFT_SUCCESS", OnGiftChange);
        AllianceGiftService.GetInstance.AddEventListener("ON_GET_USER_GIFT_FAIL", OnGiftChange);
    }

    private void OnGiftChange(TEvent pTEvent)
    {
        //成功才关
        if (pTEvent.name == "ON_GET_USER_GIFT_SUCCESS")
        {
            // The load panel closes only on a successful history reply. A failure shows an alert
            // but still rebuilds the list from whatever the service already holds.
            m_pLoadPanel.SetActive(false);
        }
        else if (pTEvent.name == "ON_GET_USER_GIFT_FAIL")
        {
            Alert.Show(null, LM.getText("com@GetAllianceGiftFail"));
        }

        // pALLGiftList is a fresh copy, so sorting it here does not reorder the service's data.
        List<object> pList = AllianceGiftService.GetInstance.pALLGiftList;
        pList.Sort(OnSort);
        m_pSimpleVList.dataProvider = pList;

        // An empty list disables scrolling and the clean-all button. A non-empty list re-enables
        // both.
        if (m_pSimpleVList.dataProvider == null || m_pSimpleVList.dataProvider.Count <= 0)
        {
            transform.Find("Mask").GetComponent<ScrollRect>().enabled = false;
            transform.Find("Mask/List/Button_CleanALL").GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.Find("Mask").GetComponent<ScrollRect>().enabled = true;
            transform.Find("Mask/List/Button_CleanALL").GetComponent<Button>().interactable = true;
        }

        m_bInvalidate = true;
    }

    void Update()
    {
        // The flag collapses any number of events in one frame into a single redraw.
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    void RefreshView()
    {
        m_bInvalidate = false;

        // nCurPoint is relative to the current level and nTotalPoint is the next threshold. With a
        // total of 350 and thresholds (1,100), (2,300) and (3,600), the text reads 50/600 and the
        // slider sits at 50 of 600. "N0" adds culture-dependent group separators.
        int nCurPoint = AllianceGiftService.GetInstance.GetAllianceGiftNowPoint();
        int nTotalPoint = AllianceGiftService.GetInstance.GetAllianceGiftNowTopLimit();

        LM.setText(m_pLevelText, "AllianceGiftView@Text_Level", AllianceGiftService.GetInstance.GetAllianceGiftLevel().ToString("N0")); ;
        m_pNumText.text = nCurPoint.ToString("N0") + "/" + nTotalPoint.ToString("N0");
        m_pSlider.maxValue = (float)nTotalPoint;
        m_pSlider.value = (float)nCurPoint;
    }

    public void OnCleanALLBtnClick()
    {
        // If nothing qualifies for cleaning, CleanGift sends nothing and ButtonLoading receives 0.
        ButtonLoading.show(AllianceGiftService.GetInstance.CleanGift(), transform.Find("Mask/List/Button_CleanALL").GetComponent<Button>());
    }

    void OnDestroy()
    {
        AllianceGiftService.GetInstance.RemoveEventListener("ON_RECEIVE_ALLIANCE_GIFT", OnGiftChange);
        AllianceGiftService.GetInstance.RemoveEventListener("ON_OPEN_GIFT_SUCCESS", OnGiftChange);
        AllianceGiftService.GetInstance.RemoveEventListener("ON_CLEAN_GIFT_SUCCESS", OnGiftChange);
        AllianceGiftService.GetInstance.RemoveEventListener("ON_GET_USER_GIFT_SUCCESS", OnGiftChange);
        AllianceGiftService.GetInstance.RemoveEventListener("ON_GET_USER_GIFT_FAIL", OnGiftChange);
    }

    /// <summary>
    /// Orders rows by ascending instance id. Anything that is not a DBUnionGift is read as a
    /// DBUnionUserGift.
    /// </summary>
    private int OnSort(object x, object y)
    {
        int nID1 = 0;
        int nID2 = 0;
        if (x is DBUnionGift)
        {
            DBUnionGift pDBUnionGift1 = x as DBUnionGift;
            nID1 = pDBUnionGift1.inst_id;
        }
        else
        {
            DBUnionUserGift pDBUnionUserGift1 = x as DBUnionUserGift;
            nID1 = pDBUnionUserGift1.inst;
        }

        if (y is DBUnionGift)
        {
            DBUnionGift pDBUnionGift2 = y as DBUnionGift;
            nID2 = pDBUnionGift2.inst_id;
        }
        else
        {
            DBUnionUserGift pDBUnionUserGift2 = y as DBUnionUserGift;
            nID2 = pDBUnionUserGift2.inst;
        }

        return nID1.CompareTo(nID2);
    }
}
