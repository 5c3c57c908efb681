/*
 * Shows the active unit of the shared BattleUnitRepairSession in a popup loaded from Resources and
 * lets the player pick how many to repair. Awake binds the child widgets, points the resource
 * panel's cost callback at the session, and subscribes to the repair update of whichever service
 * the session belongs to. That event only raises a dirty flag, and Update redraws on a later
 * frame. Slider changes go to the session's nSelectCount, which clamps them, and each redraw or
 * change refreshes the cost and time texts from the session. The repair and attribute buttons both
 * close the popup, and OnDestroy removes the listener chosen by the same session flag as Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
public class BattleUnitRepairSelectView : MonoBehaviour, IPointerClickHandler
{
    private BattleUnitTypePanel m_pRestrainedPanel;
    private BattleUnitTypePanel m_pRestraintPanel;
    private BattleUnitTypePanel m_pTypePanel;
    private Image m_pIconImage;
    private ResourcePanel m_pResourcePanel;
    private SliderInputBindUtil m_pSliderInputBindUtil;
    
    private Text m_pCostValueText;
    private Text m_pNameText;
    private Text m_pTimeText;

    private bool m_bInvalidate;

    public void OnPointerClick(PointerEventData pPointerEventData)
    {
        // Only a click whose pointerEnter is the ViewBG child closes the popup; clicks landing on
        // any other object are ignored.
        if (pPointerEventData.pointerEnter == transform.Find("ViewBG").gameObject)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Each call loads the prefab by its Resources path and instantiates a new popup, returning the
    /// component found on the clone.
    /// </summary>
    public static BattleUnitRepairSelectView Create()
    {
        GameObject mPrefab = Resources.Load<GameObject>("ui/repaircenter/BattleUnitRepairSelectView");
        GameObject mChild = Instantiate(mPrefab) as GameObject;
        return mChild.GetComponent<BattleUnitRepairSelectView>();
    }
    private void Awake()
    {
        m_pCostValueText = this.GetTText("MainPanel/Text_CostValue");
        m_pIconImage = this.GetTImage("MainPanel/Image_Icon");
        m_pNameText = this.GetTText("MainPanel/Text_Name");
        m_pResourcePanel = this.GetTUI<ResourcePanel>("MainPanel/ResourcePanel");
        m_pRestrainedPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restrained");
        m_pRestraintPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restraint");
        m_pSliderInputBindUtil = this.GetTUI<SliderInputBindUtil>("MainPanel");
        m_pTimeText = this.GetTText("MainPanel/Text_Time");
        m_pTypePanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Type");


        // The resource panel gets each resource's shown cost by calling CostFunction with a
        // 1-based resource ID.
        m_pResourcePanel.pShowType = ResourcePanelShowType.RESOURCE_COST;
        m_pResourcePanel.hCostFunction = CostFunction;

        // The slider starts with every value at zero; RefreshView sets the real maximum and
        // selection on the first Update.
        m_pSliderInputBindUtil.Init(0, 0, 0, OnSelectValueChange);

        // The session must be created before this view, since its flag picks the service;
        // OnDestroy reads the same flag to remove the listener.
        if (TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.bIsDefenceSystemSession)
        {
            TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener(DefenceSystemService.ON_UPDATE_REPAIR, OnViewChange);
        }
        else
        {
            TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.AddEventListener(MilitaryTroopService.ON_UPDATE_REPAIR, OnViewChange);
        }

        // Forces one redraw on the first Update even if no event arrives.
        m_bInvalidate = true;
    }

    private void OnViewChange(TEvent pEvent)
    {
        // Only marks the view dirty, so several updates in one frame lead to a single redraw.
        m_bInvalidate = true;
    }

    private void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }
    private void RefreshView()
    {
        // Cleared before redrawing so an event raised during the redraw schedules another one.
        m_bInvalidate = false;
        BattleUnitVO mBattleUnitVO = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pActiveBattleUnit;
        m_pIconImage.sprite = TResources.loadSprite(mBattleUnitVO.icon);
        m_pNameText.text = mBattleUnitVO.name;
        m_pTypePanel.SetShowType(new List<int> { mBattleUnitVO.type });
        m_pRestraintPanel.SetShowType(mBattleUnitVO.restraintList);
        m_pRestrainedPanel.SetShowType(mBattleUnitVO.restrainedList);

        // Reading nMaxValue recomputes the cap from current resources and other units' selections;
        // the cap is set before the count so the count fits within it.
        int nMax = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nMaxValue;
        m_pSliderInputBindUtil.SetMaxValue(nMax);
        m_pSliderInputBindUtil.nSelectValue = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nSelectCount;
        
        UpdateValue();
    }

    private void OnSelectValueChange(int nValue)
    {
        // The session clamps to 0 through its last computed maximum; with a maximum of 7, a value
        // of 9 is stored as 7.
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nSelectCount = nValue;
        UpdateValue();
    }

    /// <summary>
    /// nID is 1-based, so ID 1 reads arrResourceCosts[0]; with a per-unit cost of 50 and 4 selected
    /// it returns 200.
    /// </summary>
    private ulong CostFunction(int nID)
    {
        return TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pActiveRepairUnit.arrResourceCosts[nID - 1] * TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pActiveRepairUnit.ulSelectRepairCount;
    }
    /// <summary>
    /// Hands the active unit and the session kind to the attribute session before creating its
    /// view, then closes this popup.
    /// </summary>
    public void OnAttributeBtnClick()
    {
        BattleUnitAttributeSession.GetInstance.pBattleUnitVO = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pActiveBattleUnit;

        
        if (TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.bIsDefenceSystemSession)
        {
            BattleUnitAttributeSession.GetInstance.nType = BattleUnitAttributeSessionType.DEFENCE_SYSTEM_REPAIR;
        }
        else
        {
            BattleUnitAttributeSession.GetInstance.nType = BattleUnitAttributeSessionType.REPAIR_CENTER;
        }

        BattleUnitAttributeView.Create();
        Destroy(gameObject);
    }
    public void OnRepairingBtnClick()
    {
        // Commits the active unit's selected count, recomputes the session totals and raises
        // ON_REPAIR_UNIT_CHANGE for other listeners.
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.SetRepairUnitCount();
        Destroy(gameObject);
    }

    private void UpdateValue()
    {
        m_pResourcePanel.UpdateValue();
        // The active unit's expenditure is shown negated: 3 selected at 20 each shows -60.
        m_pCostValueText.text = (TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nMilitaryExpenditure*-1).ToString();
        // Uses the active unit's rate-adjusted time cost, cast to int for the formatter.
        m_pTimeText.text = (DateUtil.getTimeStr((int)TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pActiveRepairUnit.ulTimeCostWithRate));
    }

    private void OnDestroy()
    {
        if (TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.bIsDefenceSystemSession)
        {
            TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener(DefenceSystemService.ON_UPDATE_REPAIR, OnViewChange);
        }
        else
        {
            TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.RemoveEventListener(MilitaryTroopService.ON_UPDATE_REPAIR, OnViewChange);
        }
    }
}
