/*
 * Drives the defence system window, which has a Build tab (defence units or tactics), a Repair tab
 * and a shared progress bar. Create instantiates the prefab, and InitView then picks the building
 * and opens the build and repair sessions for it. Awake caches the widgets, subscribes to service,
 * session and progress events, and asks the service for fresh defence and tactics data. Events and
 * tab changes only set m_bInvalidate, and Update redraws through RefreshView, so several changes
 * in one frame cause a single redraw. OnDestroy removes the listeners and disposes the repair
 * session.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DefenceSystemView : MonoBehaviour
{
    #region  Create function

    /// <summary>
    /// Loads the prefab from Resources and returns the component on the new instance; callers
    /// follow up with InitView.
    /// </summary>
    public static DefenceSystemView Create()
    {
        GameObject go = Resources.Load<GameObject>("ui/defencesystem/DefenceSystemView");
        GameObject ui = Instantiate(go) as GameObject;
        DefenceSystemView script = ui.GetComponent<DefenceSystemView>();
        return script;
    }

    #endregion

    #region InitView function

    public void InitView(BuildingVO pVO = null, GameObject pPreView = null)
    {
        // When no building is given, the first building of the configured defence class with
        // status 0 or 1 is used.
        if (pVO == null)
        {
            pVO = BuildingService.instance
                .getBuildingListByType(ParamConfProxy.instance.GetIntParam("defence_class"))
                .Find(pData => pData.baseInfo.status == 1 || pData.baseInfo.status == 0);
            if (pVO == null)
            {
                Destroy(gameObject);
            }
        }
        // Both sessions are opened on the same building. RefreshView, Start and OnMoreInfoBtnClick
        // later read pBuildingVO back from them.
        BattleUnitBuildSession.GetInstance.CreateSession(pVO, true);
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.CreateSession(pVO, true);
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    #endregion

    #region MonoBehaviourFunctions
    void Awake()
    {
        m_pResourceTextList = new List<Text>();

        // Widgets are found by fixed child paths, so renaming prefab children makes these lookups
        // fail.
        m_pBGMask = gameObject.GetTGameObject("LayOut/MaskBG");
        //Build Panel
        m_pBuildList = transform.Find("LayOut/Build_Panel/Panel/Mask/List").GetComponent<SimpleVList>();
        m_pBuildScrollRect = gameObject.GetTUI<ScrollRect>("LayOut/Build_Panel/Panel/Mask");
        m_pBuildSlider = transform.Find("LayOut/ItemTab/Button_Build/Slider").GetComponent<Slider>();
        m_pBuildText = m_pBuildSlider.transform.Find("Text").GetComponent<Text>();
        m_pBuildTypeTab = transform.Find("LayOut/Build_Panel/Panel_TypeTab").GetComponent<SimpleTab>();
        //Repair Panel
        m_pInstantBtnText = gameObject.GetTText("LayOut/Repair_Panel/OperationalPanel/Button_Instant/Panel/Text");
        m_pInstantButton = gameObject.GetTButton("LayOut/Repair_Panel/OperationalPanel/Button_Instant");
        m_pProgressPanel = gameObject.GetTUI<DefenceSystemProgressPanel>("LayOut/ProgressPanel");
        m_pRepairBtnText = gameObject.GetTText("LayOut/Repair_Panel/OperationalPanel/Button_Repair/Panel/Text");
        m_pRepairButton = gameObject.GetTButton("LayOut/Repair_Panel/OperationalPanel/Button_Repair");
        m_pRepairList = transform.Find("LayOut/Repair_Panel/Mask/List").GetComponent<SimpleVList>();
        m_pRepairScrollRect = gameObject.GetTUI<ScrollRect>("LayOut/Repair_Panel/Mask");
        m_pRepairSlider = transform.Find("LayOut/ItemTab/Button_Repair/Slider").GetComponent<Slider>();
        m_pRepairText = m_pRepairSlider.transform.Find("Text").GetComponent<Text>();
        m_pTypeTab = transform.Find("LayOut/ItemTab").GetComponent<SimpleTab>();
        m_pCapacitySlider = gameObject.GetTSlider("LayOut/Repair_Panel/CostPanel/Slider_Capacity");
        m_pSelectValueText = gameObject.GetTText("LayOut/Repair_Panel/CostPanel/Text_CostValue");
        m_pNoNeedRepair = gameObject.GetTGameObject("LayOut/Repair_Panel/Text_NoNeedRepair");
        // Res1 to Res5 fill indices 0 to 4, which SetCostPanel maps to resource IDs 1 to 5.
        for (int i = 1; i <= 5; i++)
        {
            m_pResourceTextList.Add(gameObject
                .GetTText("LayOut/Repair_Panel/CostPanel/ResourcePanel/Button_Res" + i + "/Text"));
        }

        // Both tabs share one handler, so it receives only an index and not which tab changed.
        m_pTypeTab.onTabChangeEvent += OnTabChange;
        m_pBuildTypeTab.onTabChangeEvent += OnTabChange;
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.AddEventListener("ON_REPAIR_UNIT_CHANGE", OnNeedRefreshView);
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener("ON_UPDATE_DEFENCE", OnNeedRefreshView);
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener("ON_UPDATE_REPAIR", OnNeedRefreshView);
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener("ON_UPDATE_TACTICS", OnNeedRefreshView);
        ProgressService.instance.addEventListener("ON_PROGRESS_UPDATE", OnNeedRefreshView);

        //请求服务端数据包
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.UpdateDefenceInfo();
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.UpdateTacticsInfo();

    }

    #region Tab Event
    /// <summary>
    /// Index 1 rebuilds the repair unit list before the redraw, whichever tab raised it, so the
    /// Repair tab shows current units.
    /// </summary>
    public void OnTabChange(int dex)
    {
        //当切换到维修界面，重新设置维修单位列表
        if (dex == 1)
        {
            TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.GenerateRepairUnitList();
        }
        m_bInvalidate = true;
    }

    private void OnNeedRefreshView(TEvent pEvent)
    {
        // Redraws only for events that affect the visible list. Defence updates count with Build
        // and defence selected, tactics updates with Build and tactics selected, and repair events
        // with Repair selected. Any other event, such as ON_PROGRESS_UPDATE, always triggers a
        // redraw.
        switch (pEvent.name)
        {
            case "ON_UPDATE_DEFENCE":
                {
                    if (m_pTypeTab.selectedIndex == 0 && m_pBuildTypeTab.selectedIndex == 0)
                    {
                        m_bInvalidate = true;
                    }
                    break;
                }
            case "ON_UPDATE_TACTICS":
                {
                    if (m_pTypeTab.selectedIndex == 0 && m_pBuildTypeTab.selectedIndex == 1)
                    {
                        m_bInvalidate = true;
                    }
                    break;
                }
            case "ON_REPAIR_UNIT_CHANGE":
            case "ON_UPDATE_REPAIR":
                {
                    if (m_pTypeTab.selectedIndex == 1)
                    {
                        m_bInvalidate = true;
                    }
                    break;
                }
            default:
                {
                    m_bInvalidate = true;
                    break;
                }
        }
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        // Reads the building held by the build session, so InitView must have run before this.
        transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = BattleUnitBuildSession.GetInstance.pBuildingVO;

    }

    // Update is called once per frame
    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// 数据刷新
    /// </summary>
    void RefreshView()
    {
        // The flag is cleared first, so an event raised during the redraw marks the view dirty
        // again for the next frame.
        m_bInvalidate = false;
        //底部滑动条
        int CurrentCount = 0;
        // Both tab sliders share one capacity. With 30 units and a limit of 50, the Build label
        // reads "30/50", and the Repair slider shows the repairable count against the same limit.
        int MaxCount = BuildingScaleConfProxy.GetInstance.GetMaxContentByType("defence_class");
        CurrentCount = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetALLUnitCount();
        m_pBuildText.text = CurrentCount + "/" + MaxCount;
        m_pBuildSlider.maxValue = MaxCount;
        m_pBuildSlider.value = CurrentCount;

        CurrentCount = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetALLRepairableUnitCount();
        m_pRepairText.text = CurrentCount + "/" + MaxCount;
        m_pRepairSlider.maxValue = MaxCount;
        m_pRepairSlider.value = CurrentCount;

        //List数据
        if (m_pTypeTab.selectedIndex == 0)  //Build
        {
            // The notice shows the function tip of the build session's building, looked up by its
            // advancedVO id.
            m_pBuildList.transform.Find("Notice_Top/Text_Info").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(BattleUnitBuildSession.GetInstance.pBuildingVO.advancedVO.id).functips;
            List<System.Object> datas;
            if (m_pBuildTypeTab.selectedIndex == 0)     //DefenceSystem
            {
                // The inner tab chooses between the defence unit set and the tactics unit set;
                // empty data turns scrolling off.
                datas = DataProviderUtil.getDataProvier(BattleUnitProxy.instance.GetDefenceSystemUnitVOs());
            }
            else
            {                                           //Tactics
                datas = DataProviderUtil.getDataProvier(BattleUnitProxy.instance.GetTacticsUnitVOs());
            }
            m_pBuildScrollRect.enabled = datas != null && datas.Count > 0;
            m_pBuildList.dataProvider = datas;
        }
        else                //Repair
        {
            m_pRepairList.transform.Find("Notice/Text").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pBuildingVO.advancedVO.id).functips;
            List<RepairUnitVO> RepairList = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pRepairUnitList;
            // The notice and scrolling are opposites: a null or empty list shows the notice and
            // stops scrolling.
            m_pNoNeedRepair.SetActive(!(RepairList != null && RepairList.Count > 0));
            m_pRepairScrollRect.enabled = RepairList != null && RepairList.Count > 0;
            m_pRepairList.dataProvider = DataProviderUtil.getDataProvier(RepairList);
            SetCostPanel();
        }
        //刷新进度条
        data.ProgressInfo lProgressInfo = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetProgressInfo();
        // The panel always gets the current progress, null included.
        m_pProgressPanel.SetProgressInfo(lProgressInfo);
        // The background mask appears only while a progress runs and the Repair tab is selected.
        if (lProgressInfo != null)
        {
            m_pBGMask.SetActive(m_pTypeTab.selectedIndex == 1);
        }
        else
        {
            m_pBGMask.SetActive(false);
        }
    }


    /// <summary>
    /// Fills the repair cost panel from the repair session's current selection: the selected count,
    /// the capacity slider, the cost for each resource ID from 1 to 5, the instant price and the
    /// repair time.
    /// </summary>
    public void SetCostPanel()
    {
        int MaxCount = BuildingScaleConfProxy.GetInstance.GetMaxContentByType("defence_class");
        int RepairableCount = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetALLRepairableUnitCount();

        m_pSelectValueText.text = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalSelectCount.ToString();
        m_pCapacitySlider.maxValue = MaxCount;
        m_pCapacitySlider.value = RepairableCount;
        m_pCapacitySlider.transform.Find("Text_Value").GetComponent<SwitchNoticeBarScript>().SetMessage(RepairableCount + "/" + MaxCount, LM.getText("RepairCenterView@Text_Value"));

        //资源消耗
        for (int i = 1; i <= 5; i++)
        {
            m_pResourceTextList[i - 1].text = UserResourceUtil.GetFormated(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.GetTotalResourceCostByResID(i)); ;
        }

        //快速维修和维修按钮
        bool bValid = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalSelectCount != 0;
        m_pRepairButton.interactable = bValid;
        m_pInstantButton.interactable = bValid;
        // "N0" prints the price with group separators and no decimals, such as 12,345 in a culture
        // that groups with commas.
        m_pInstantBtnText.text = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalInstantPrice.ToString("N0");
        m_pRepairBtnText.text = DateUtil.getTimeStr(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalTrainingTimeWithRate);
    }
    #endregion

    #region Button Event

    /// <summary>
    /// The button index is passed straight through as the resource ID for quick-buy, with this
    /// window as the preview object.
    /// </summary>
    public void OnResourceButton(int nIndex)
    {
        QuickBuyData lQuick = new QuickBuyData();
        lQuick.nResourceID = nIndex;
        lQuick.pPreView = this.gameObject;
        new QuickBuyCommand().excute(lQuick);
    }
    /// <summary>
    /// Opens info for the building held by the session of the selected tab.
    /// </summary>
    public void OnMoreInfoBtnClick()
    {
        if (m_pTypeTab.selectedIndex == 0)
        {
            CommonInfoView.Create(BattleUnitBuildSession.GetInstance.pBuildingVO);
        }
        else {
            CommonInfoView.Create(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pBuildingVO);
        }
    }

    public void OnRepairALLBtnClick()
    {
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.SelectALLUnit();
    }

    /// <summary>
    /// Repairs instantly only when CheckCashAndGoShop returns true for the total instant price.
    /// </summary>
    public void OnRepairInstantBtnClick()
    {
        //资源不足处理弹窗中处理
        //检验钻石是否足够
        if (HandleOpenShopCommand.CheckCashAndGoShop(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalInstantPrice, this.gameObject))
        {
            // true asks for an instant repair; OnRepairBtnClick passes false for a timed one.
            TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RepairUnit(true);
        }
    }

    public void OnRepairBtnClick()
    {
        //资源不足处理弹窗中处理
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RepairUnit(false);
    }
    #endregion
    #region OnDestory

    /// <summary>
    /// Unhooks the service, progress and repair-session listeners, and disposes the repair session
    /// only if one exists.
    /// </summary>
    void OnDestroy()
    {
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener("ON_UPDATE_DEFENCE", OnNeedRefreshView);
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener("ON_UPDATE_REPAIR", OnNeedRefreshView);
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener("ON_UPDATE_TACTICS", OnNeedRefreshView);
        ProgressService.instance.removeEventListener("ON_PROGRESS_UPDATE", OnNeedRefreshView);
        if (TInstanceWithEventDispatcher<BattleUnitRepairSession>.HasInstance)
        {
            TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.RemoveEventListener("ON_REPAIR_UNIT_CHANGE", OnNeedRefreshView);
            TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.Dispose();
        }
    }
    #endregion

    #region Private Vdriables

    private Button m_pInstantButton;
    private Button m_pRepairButton;
    private DefenceSystemProgressPanel m_pProgressPanel;
    private GameObject m_pBGMask;
    private GameObject m_pNoNeedRepair;

    private List<Text> m_pResourceTextList;
    private ScrollRect m_pBuildScrollRect;
    private ScrollRect m_pRepairScrollRect;
    private SimpleTab m_pBuildTypeTab;
    private SimpleTab m_pTypeTab;
    private SimpleVList m_pBuildList;
    private SimpleVList m_pRepairList;
    private Slider m_pBuildSlider;
    private Slider m_pCapacitySlider;
    private Slider m_pRepairSlider;
    private Text m_pBuildText;
    private Text m_pInstantBtnText;
    private Text m_pRepairBtnText;
    private Text m_pRepairText;
    private Text m_pSelectValueText;

    /// <summary>
    /// Set by InitView, tab changes and events; Update redraws and clears it at most once per
    /// frame.
    /// </summary>
    private bool m_bInvalidate;
    #endregion
}
