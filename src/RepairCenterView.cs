/*
 * Drives the repair center window. Create instantiates the prefab. Awake caches widgets, wires the
 * resource panel to the repair session's costs and subscribes to unit-change events. InitView
 * creates the BattleUnitRepairSession for a building and marks the view dirty. Changes only set a
 * flag, and Update redraws once when it is set, rebuilding the unit list, progress panel and cost
 * panel from the session and MilitaryTroopService. Repair buttons hand their work to
 * MilitaryTroopService, and OnDestroy unsubscribes and disposes the session.
 */
using data;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class RepairCenterView : MonoBehaviour
{
    private Button m_pInstantButton;
    private Text m_pInstantText;
    private GameObject m_pMaskBG;
    private GameObject m_pNoNeedRepair;
    private Text m_pNoticeText;
    private Button m_pRepairButton;
    private RepairCenterProgressPanel m_pRepairCenterProgressPanel;
    private RepairCenterVList m_pRepairCenterVList;
    private Text m_pRepairText;
    private ResourcePanel m_pResourcePanel;
    private ScrollRect m_pScrollRect;
    private Slider m_pCapacitySlider;
    private SwitchNoticeBarScript m_pSwitchNoticeBarScript;
    private Text m_pCostValueText;
    /// <summary>
    /// Dirty flag set by InitView and by unit-change events and cleared at the start of
    /// RefreshView, so several events within one frame cause a single redraw.
    /// </summary>
    private bool m_bInvalidate;

    public static RepairCenterView Create()
    {
        GameObject global = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("ui/repaircenter/RepairCenterView")) as GameObject;
        return global.GetComponent<RepairCenterView>();
    }

    private void Awake()
    {
        this.m_pCapacitySlider = this.GetTSlider("LayOut/CostPanel/Slider_Capacity");
        this.m_pCostValueText = this.GetTText("LayOut/CostPanel/Text_CostValue");
        this.m_pInstantButton = this.GetTButton("LayOut/OperationalPanel/Button_Instant");
        this.m_pInstantText = this.GetTText("LayOut/OperationalPanel/Button_Instant/Panel/Text");
        this.m_pMaskBG = this.GetTGameObject("MaskBG");
        this.m_pNoNeedRepair = this.GetTGameObject("LayOut/Mask/List/Text_NoNeedRepair");
        this.m_pNoticeText = this.GetTText("LayOut/Mask/List/Notice/Text");
        this.m_pRepairButton = this.GetTButton("LayOut/OperationalPanel/Button_Repair");
        this.m_pRepairCenterProgressPanel = this.GetTUI<RepairCenterProgressPanel>("LayOut/ProgressPanel");
        this.m_pRepairCenterVList = this.GetTUI<RepairCenterVList>("LayOut/Mask/List");
        this.m_pRepairText = this.GetTText("LayOut/OperationalPanel/Button_Repair/Panel/Text");
        this.m_pResourcePanel = this.GetTUI<ResourcePanel>("LayOut/CostPanel/ResourcePanel");
        this.m_pScrollRect = this.GetTUI<ScrollRect>("LayOut/Mask");
        this.m_pSwitchNoticeBarScript = this.GetTUI<SwitchNoticeBarScript>("LayOut/CostPanel/Slider_Capacity/Text_Value");
        this.m_pResourcePanel.pShowType = ResourcePanelShowType.COST_ONLY;
        // The resource panel asks this view for each resource's cost, which comes from the
        // session's totals.
        this.m_pResourcePanel.hCostFunction = new ResourcePanel.CostDelegate(this.CostFunction);
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.AddEventListener("ON_REPAIR_UNIT_CHANGE", new Action<TEvent>(this.OnNeedRefreshView));
        // Asks the troop service to update its repair information as soon as the window is awake.
        TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.UpdateRepairInfo();
    }

    private ulong CostFunction(int nID)
    {
        return TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.GetTotalResourceCostByResID(nID);
    }

    /// <summary>
    /// Must run before Start, which reads the session's building for the header and notice text.
    /// The session is created here, and the view is marked dirty so the next Update draws it.
    /// </summary>
    public void InitView(BuildingVO pVO, GameObject pPreView = null)
    {
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.CreateSession(pVO, false);
        base.transform.GetComponent<PreView>().preView = pPreView;
        this.m_bInvalidate = true;
    }

    public void InitView(GameObject pPreView = null)
    {
        // Picks the first building of type 0x1d whose status is neither 2 nor 3. When none
        // matches, no session is created here.
        BuildingVO vo = BuildingService.instance.getBuildingList().Find(p => (p.advancedVO.type == 0x1d) && ((p.baseInfo.status != 2) && (p.baseInfo.status != 3)));
        if (vo != null)
        {
            this.InitView(vo, pPreView);
        }
    }

    private void OnDestroy()
    {
        // Checked first so that cleanup runs only when a session exists.
        if (TInstanceWithEventDispatcher<BattleUnitRepairSession>.HasInstance)
        {
            TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.RemoveEventListener("ON_REPAIR_UNIT_CHANGE", new Action<TEvent>(this.OnNeedRefreshView));
            TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.Dispose();
        }
    }

    private void OnNeedRefreshView(TEvent pEvent)
    {
        this.m_bInvalidate = true;
    }

    public void OnMoreInfoBtnClick()
    {
        CommonInfoView.Create(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pBuildingVO);
    }

    public void OnRepairALLBtnClick()
    {
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.SelectALLUnit();
    }

    public void OnRepairBtnClick()
    {
        TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.RepairUnit(false);
    }

    public void OnRepairInstantBtnClick()
    {
        // Instant repair goes ahead only when CheckCashAndGoShop returns true for the session's
        // total instant price. Handling of a shortfall lives in that call.
        if (HandleOpenShopCommand.CheckCashAndGoShop(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalInstantPrice, base.gameObject))
        {
            TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.RepairUnit(true);
        }
    }

    /// <summary>
    /// Slider max is the summed capacity of active buildings of the session building's type, and
    /// its value is the count of units awaiting repair. With 1200 repairable and 2000 capacity, the
    /// label reads 1,200/2,000 under N0 in a comma-grouping culture. Both repair buttons are
    /// enabled only while at least one unit is selected.
    /// </summary>
    public void SetCostPanel()
    {
        int maxContentByType = BuildingScaleConfProxy.GetInstance.GetMaxContentByType(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pBuildingVO.advancedVO.type);
        int num2 = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetALLRepairableUnitCount();
        this.m_pCostValueText.text = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalSelectCount.ToString();
        this.m_pCapacitySlider.maxValue = maxContentByType;
        this.m_pCapacitySlider.value = num2;
        this.m_pSwitchNoticeBarScript.SetMessage(num2.ToString("N0") + "/" + maxContentByType.ToString("N0"), LM.getText("RepairCenterView@Text_Value"));
        this.m_pResourcePanel.UpdateValue();
        if (TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalSelectCount > 0)
        {
            this.m_pInstantButton.interactable = true;
            this.m_pRepairButton.interactable = true;
        }
        else
        {
            this.m_pInstantButton.interactable = false;
            this.m_pRepairButton.interactable = false;
        }
        this.m_pInstantText.text = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalInstantPrice.ToString("N0");
        this.m_pRepairText.text = DateUtil.getTimeStr(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalTrainingTimeWithRate);
    }

    /// <summary>
    /// Fills the header and notice text once; RefreshView does not update them.
    /// </summary>
    private void Start()
    {
        base.transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pBuildingVO;
        this.m_pNoticeText.text = BuildingDescProxy.instance.getBuildingDescVOByID(TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pBuildingVO.advancedVO.id).functips;
    }

    private void Update()
    {
        if (this.m_bInvalidate)
        {
            this.RefreshView();
        }
    }

    private void RefreshView()
    {
        // Cleared before redrawing, so an event raised during the refresh marks the view dirty
        // again for the next frame.
        this.m_bInvalidate = false;
        ProgressInfo repairingProgressInfo = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetRepairingProgressInfo();
        this.m_pRepairCenterProgressPanel.SetProgressInfo(repairingProgressInfo);
        // The mask shows while a repair is in progress, which is whenever GetRepairingProgressInfo
        // returns a non-null value.
        this.m_pMaskBG.SetActive(repairingProgressInfo != null);
        List<RepairUnitVO> pRepairUnitList = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pRepairUnitList;
        // Null and empty lists both show the no-repair notice and stop scrolling; the list still
        // receives a data provider built from the same value.
        if ((pRepairUnitList == null) || (pRepairUnitList.Count == 0))
        {
            this.m_pScrollRect.enabled = false;
            this.m_pNoNeedRepair.SetActive(true);
        }
        else
        {
            this.m_pScrollRect.enabled = true;
            this.m_pNoNeedRepair.SetActive(false);
        }
        this.m_pRepairCenterVList.dataProvider = DataProviderUtil.getDataProvier(pRepairUnitList);
        this.SetCostPanel();
    }
}
