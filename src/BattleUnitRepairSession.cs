/*
 * Holds one repair session as a singleton: the building, whether it repairs defence units or
 * troops, the repairable units keyed by ID, the active unit, and totals over all selections.
 * CreateSession must run first; it stores the building and kind, then GenerateRepairUnitList
 * rebuilds the units from the matching service, recomputes totals and raises
 * ON_REPAIR_UNIT_CHANGE. A view sets the active unit, which recomputes the cap, and counts written
 * through nSelectCount are clamped to that cap. SetRepairUnitCount and SelectALLUnit commit counts
 * and refresh the totals, and the request lists turn every unit's count into protocol entries.
 */
using System;
using System.Collections.Generic;
using data;
public class BattleUnitRepairSession : TInstanceWithEventDispatcher <BattleUnitRepairSession>
{
    public bool bIsDefenceSystemSession { get { return m_bIsDefenceSystemSession; } }
    /// <summary>
    /// Raised after the unit list is rebuilt and after selections are committed.
    /// </summary>
    public const string ON_REPAIR_UNIT_CHANGE = "ON_REPAIR_UNIT_CHANGE";
    private BuildingVO m_pBuildingVO;
    /// <summary>
    /// Keyed by the defence id or by soldier_type depending on the session kind; a duplicate key
    /// from the service makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<int, RepairUnitVO> m_pRepairUnitVODictionary;
    private RepairUnitVO m_pRepairUnitVO;
    private bool m_bIsDefenceSystemSession;
    /// <summary>
    /// The cap stored by the last CalculateMaxValue; SetSelectCount clamps against this stored
    /// value and does not recompute it.
    /// </summary>
    private int m_nMaxValue;

    private ulong m_ulTotalInstantPrice;
    private ulong m_ulTotalMilitaryExpenditure;
    private ulong m_ulTotalSelectCount;
    private ulong m_ulTotalTrainingTime;
    private ulong m_ulTotalTrainingTimeWithRate;
    private ulong[] m_arrTotalResourceCosts;

    public BattleUnitRepairSession()
        : base()
    {
        Initialize();
    }
    protected override void OnInitialize()
    {
        base.OnInitialize();
        m_pRepairUnitVODictionary = new Dictionary<int, RepairUnitVO>();

        // Both services are watched whatever the session type; OnUpdate rebuilds the unit list
        // only on the repair update of the session's own kind.
        TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.AddEventListener(MilitaryTroopService.ON_UPDATE_REPAIR, OnUpdate);
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener(DefenceSystemService.ON_UPDATE_REPAIR, OnUpdate);

        m_bIsInit = true;
    }
    private void OnUpdate(TEvent pEvent)
    {
        // The other service's update leaves this session's units as they are, so it keeps the
        // selections and the active unit.
        if ((pEvent.target is DefenceSystemService) == m_bIsDefenceSystemSession)
        {
            GenerateRepairUnitList();
        }
    }

    protected override void OnDispose()
    {
        // Drops the unit dictionary and removes both listeners added in OnInitialize before the
        // base disposal.
        if (m_pRepairUnitVODictionary != null)
        {
            m_pRepairUnitVODictionary.Clear();
            m_pRepairUnitVODictionary = null;
        }
        TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.RemoveEventListener(MilitaryTroopService.ON_UPDATE_REPAIR, OnUpdate);
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener(DefenceSystemService.ON_UPDATE_REPAIR, OnUpdate);
        base.OnDispose();
    }

    /// <summary>
    /// 创建session
    /// </summary>
    /// <param name="bIsDefenceSystemSession">是否是防御工事。若为false则为维修中心,true为防御工事</param>
    public void CreateSession(BuildingVO pBuildingVO, bool bIsDefenceSystemSession = false)
    {
        m_pBuildingVO = pBuildingVO;
        m_bIsDefenceSystemSession = bIsDefenceSystemSession;
        
        // Totals are zeroed here, and GenerateRepairUnitList recomputes them from the new unit
        // list right after.
        m_ulTotalInstantPrice = 0;
        m_ulTotalMilitaryExpenditure = 0;
        m_ulTotalSelectCount = 0;
        m_ulTotalTrainingTime = 0;
        m_ulTotalTrainingTimeWithRate = 0;

        GenerateRepairUnitList();
    }

    //----------------------------------------
    //Interface
    //----------------------------------------
    public BuildingVO pBuildingVO { get { return m_pBuildingVO; } }
    
    public RepairUnitVO pActiveRepairUnit
    {
        get { return m_pRepairUnitVO; }
        set 
        {
            // Setting the active unit recomputes m_nMaxValue, so later nSelectCount writes clamp
            // against this unit's cap.
            m_pRepairUnitVO = value;

            CalculateMaxValue();
        }
    }
    /// <summary>
    /// Returns the same active repair unit typed as BattleUnitVO.
    /// </summary>
    public BattleUnitVO pActiveBattleUnit { get { return m_pRepairUnitVO; } }

    public int nSelectCount
    {
        get { return m_pRepairUnitVO.nSelectRepairCount; }
        set { SetSelectCount(value); }
    }
    private void SetSelectCount(int nValue)
    {
        // Clamps to 0 through m_nMaxValue: with a cap of 5, -2 becomes 0 and 8 becomes 5; an
        // unchanged value returns without writing.
        nValue = (nValue >= 0) ? (nValue) : (0);
        nValue = (nValue <= m_nMaxValue) ? (nValue) : (m_nMaxValue);

        if (nValue == m_pRepairUnitVO.nSelectRepairCount)
        {
            return;
        }

        m_pRepairUnitVO.nSelectRepairCount = nValue;
    }
    public int nMaxValue
    {
        // Each read recomputes and stores the cap, and that stored value then governs
        // SetSelectCount.
        get {return CalculateMaxValue();}
    }
    /// <summary>
    /// The result is the smallest of three limits: free capacity, this unit's repairable count, and
    /// how many units the remaining resources pay for; it is 0 when either the capacity limit or
    /// the resource limit is zero or below.
    /// </summary>
    private int CalculateMaxValue()
    {
        //最大值
        int nMaxValue = 0;
        //有效驻兵数量
        int nRepairableCount = 0;
        //维修中心可数数量,考虑资源的情况
        int nAbleRepairCount = 0;

        if (m_bIsDefenceSystemSession)
        {
            // For defence units the capacity is the building type's maximum content less every
            // unit already present; troop sessions have no capacity limit and start from
            // int.MaxValue.
            nMaxValue = BuildingScaleConfProxy.GetInstance.GetMaxContentByType(m_pBuildingVO.advancedVO.type);
            nMaxValue -= TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetALLUnitCount();
            nRepairableCount = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetRepairableUnitCountByID(m_pRepairUnitVO.id);
        }
        else
        {
            nMaxValue = int.MaxValue;
            nRepairableCount = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetRepairableUnitCountByID(m_pRepairUnitVO.id);
        }

        // Counts already selected for the other units are taken off the remaining capacity, and
        // what those selections cost is kept for the resource check.
        ulong[] arrOtherResourceCosts = new ulong[5];
        foreach (KeyValuePair<int, RepairUnitVO> pItem in m_pRepairUnitVODictionary)
        {
            RepairUnitVO pRepairUnitVO = pItem.Value;
            if (pRepairUnitVO.id == m_pRepairUnitVO.id)
            {
                continue;
            }
            nMaxValue -= pRepairUnitVO.nSelectRepairCount;
            for (int j = 0; j < 5; j++)
            {
                // Each other unit adds its unit cost times its selected count: 30 per unit with 4
                // selected adds 120 to that slot.
                arrOtherResourceCosts[j] += pRepairUnitVO.arrResourceCosts[j] * pRepairUnitVO.ulSelectRepairCount;
            }
        }

        // When the capacity exceeds what can be repaired, the repairable count of this unit is
        // used instead.
        if (nMaxValue > nRepairableCount)
        {
            nMaxValue = nRepairableCount;
        }

        int[] nAbleRepairCountByResource = new int[5];
        for (int i = 0; i < 5; i++)
        {
            // A resource this unit does not use gets int.MaxValue so it never limits; otherwise
            // the count is truncated, e.g. 1000 held, 200 taken by others, 300 per unit gives 2.
            if (m_pRepairUnitVO.arrResourceCosts[i] == 0)
            {
                nAbleRepairCountByResource[i] = int.MaxValue;
            }
            else
            {
                // Resources already spent by the other units' selections are subtracted before
                // dividing.
                nAbleRepairCountByResource[i] = (int)((float)(UserResourceUtil.GetResourceValue(i + 1) - arrOtherResourceCosts[i]) / (float)(m_pRepairUnitVO.arrResourceCosts[i]));
            }
        }
        // Sorting ascending puts the tightest resource limit first, and only that element is used.
        System.Array.Sort(nAbleRepairCountByResource);
        nAbleRepairCount = nAbleRepairCountByResource[0];

        // Example: capacity 10 and 6 repairable give 6, and resources for 4 then give a cap of 4;
        // resources for 0 make the cap 0 even with capacity left.
        if (nMaxValue > 0 && nAbleRepairCount > 0)
        {
            m_nMaxValue = Math.Min(nMaxValue, nAbleRepairCount);
        }
        else
        {
            m_nMaxValue = 0;
        }
        return m_nMaxValue;
    }

    public void GenerateRepairUnitList()
    {
        // Every entry is rebuilt as a new RepairUnitVO, so counts set on the previous entries are
        // not copied, and m_pRepairUnitVO still refers to the previous object.
        m_pRepairUnitVODictionary.Clear();

        if (m_bIsDefenceSystemSession)
        {
            List<DefenceInfo> pDesList = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetRepairableUnitList();
            foreach (DefenceInfo pDefenceInfo in pDesList)
            {
                m_pRepairUnitVODictionary.Add(pDefenceInfo.id, new RepairUnitVO(pDefenceInfo));
            }
        }
        else
        {
            List<ArmyDesc> pDesList = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetRepairableUnitList();
            foreach (ArmyDesc pArmyDesc in pDesList)
            {
                m_pRepairUnitVODictionary.Add(pArmyDesc.soldier_type, new RepairUnitVO(pArmyDesc));
            }
        }
        CalculateTotalValue();
        DispatchEvent(ON_REPAIR_UNIT_CHANGE);
    }
    /// <summary>
    /// A new list is built on each read, so callers can't change the dictionary's membership,
    /// though the unit objects are shared.
    /// </summary>
    public List<RepairUnitVO> pRepairUnitList { get { return new List<RepairUnitVO>(m_pRepairUnitVODictionary.Values); } }


    /// <summary>
    /// 选择全部兵种
    /// </summary>
    public void SelectALLUnit()
    {
        //ReGenerate list
        GenerateRepairUnitList(); 
        
        int nMaxValue = 0;

        if (m_bIsDefenceSystemSession)
        {
           // Defence capacity here comes from the type held in the defence_class parameter, less
           // the units already present; troop sessions start from int.MaxValue.
           nMaxValue = BuildingScaleConfProxy.GetInstance.GetMaxContentByType(ParamConfProxy.instance.GetIntParam("defence_class"));
           nMaxValue -= TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetALLUnitCount();
        }
        else
        {
            nMaxValue = int.MaxValue;
        }

        // Units are filled in dictionary order, each taking what capacity, resources and its
        // repairable count allow, so earlier units can use up the capacity and leave later ones at
        // 0.
        foreach (KeyValuePair<int, RepairUnitVO> pItem in m_pRepairUnitVODictionary)
        {
            int nAbleCount = 0;
            RepairUnitVO pRepairUnitVO = pItem.Value;
            if (nMaxValue <= 0)
            {
                SetRepairCount(pRepairUnitVO.id, 0);
                continue;
            }

            int[] nAbleRepairCountByResource = new int[5];
            for (int i = 0; i < 5; i++)
            {
                if (pRepairUnitVO.arrResourceCosts[i] == 0)
                {
                    nAbleRepairCountByResource[i] = int.MaxValue;
                }
                else
                {
                    // The running totals include what earlier units in this loop took, because
                    // SetRepairCount recomputes totals after each unit.
                    nAbleRepairCountByResource[i] = (int)((float)(UserResourceUtil.GetResourceValue(i + 1) - GetTotalResourceCostByResID(i + 1)) / (float)(pRepairUnitVO.arrResourceCosts[i]));
                }
            }
            System.Array.Sort(nAbleRepairCountByResource);
            nAbleCount = System.Math.Min(nAbleRepairCountByResource[0], pRepairUnitVO.nRepairableCount);

            // If the unit could take all remaining capacity or more, it gets exactly the
            // remainder: 3 left and 5 affordable gives 3 and leaves 0.
            if (nMaxValue - nAbleCount <= 0)
            {
                nAbleCount = nMaxValue;
            }
            nMaxValue -= nAbleCount;
            SetRepairCount(pRepairUnitVO.id, nAbleCount);
        }

        DispatchEvent(ON_REPAIR_UNIT_CHANGE);
    }

    public void SetRepairUnitCount()
    {
        // SetRepairCount throws if the active unit's ID is no longer in the dictionary.
        SetRepairCount(m_pRepairUnitVO.id, m_pRepairUnitVO.nSelectRepairCount);

        DispatchEvent(ON_REPAIR_UNIT_CHANGE);
    }
    private void SetRepairCount(int nID, int nCount)
    {
        // Throws with the ID when it is absent; otherwise stores the count and recomputes every
        // total.
        if (m_pRepairUnitVODictionary.ContainsKey(nID))
        {
            m_pRepairUnitVODictionary[nID].nSelectRepairCount = nCount;
        }
        else
        {
            throw new System.Exception("无法找到待维修部队,ID : " + nID);
        }

        CalculateTotalValue();
    }
    private void CalculateTotalValue()
    {
        m_ulTotalInstantPrice = 0;
        m_ulTotalMilitaryExpenditure = 0;
        m_ulTotalSelectCount = 0;
        m_ulTotalTrainingTime = 0;
        m_ulTotalTrainingTimeWithRate = 0;
        m_arrTotalResourceCosts = new ulong[5];

        foreach (KeyValuePair<int, RepairUnitVO> pItem in m_pRepairUnitVODictionary)
        {
            RepairUnitVO pRepairUnitVO = pItem.Value;
            // Time totals add each unit's time cost regardless of its selected count, while
            // resources, expenditure and count are weighted by the selection.
            m_ulTotalTrainingTime += pRepairUnitVO.ulTimeCost;
            m_ulTotalTrainingTimeWithRate += pRepairUnitVO.ulTimeCostWithRate;
            ulong[] arrResourceCosts = pRepairUnitVO.arrResourceCosts;
            m_arrTotalResourceCosts[0] += arrResourceCosts[0] * pRepairUnitVO.ulSelectRepairCount;
            m_arrTotalResourceCosts[1] += arrResourceCosts[1] * pRepairUnitVO.ulSelectRepairCount;
            m_arrTotalResourceCosts[2] += arrResourceCosts[2] * pRepairUnitVO.ulSelectRepairCount;
            m_arrTotalResourceCosts[3] += arrResourceCosts[3] * pRepairUnitVO.ulSelectRepairCount;
            m_arrTotalResourceCosts[4] += arrResourceCosts[4] * pRepairUnitVO.ulSelectRepairCount;
            // Example: a resourceCost of 20 with 3 selected adds 60.
            m_ulTotalMilitaryExpenditure += (ulong)(pRepairUnitVO.resourceCost * pRepairUnitVO.nSelectRepairCount);
            m_ulTotalSelectCount += pRepairUnitVO.ulSelectRepairCount;
        }
        // The instant price is derived from the summed time total.
        m_ulTotalInstantPrice = CalculateCashUtil.GetCash(CalculateCashUtil.GetCashByTime(m_ulTotalTrainingTime));
    }

    /// <summary>
    /// nID is 1-based like the IDs passed to UserResourceUtil; the array exists only after
    /// CalculateTotalValue has run.
    /// </summary>
    public ulong GetTotalResourceCostByResID(int nID) { return m_arrTotalResourceCosts[nID - 1]; }

    //----------------------------------------
    //界面用接口
    //----------------------------------------
    /// <summary>
    /// 请求消息
    /// </summary>
    public List<ArmyDesc> pReqArmyDescList
    {
        get
        {
            // Every unit is listed, including those whose selected count is 0.
            List<ArmyDesc> pList = new List<ArmyDesc>();

            foreach (KeyValuePair<int, RepairUnitVO> pItem in m_pRepairUnitVODictionary)
            {
                RepairUnitVO pRepairUnitVO = pItem.Value;
                ArmyDesc pArmyDesc = new ArmyDesc();
                pArmyDesc.soldier_type = pRepairUnitVO.id;
                pArmyDesc.soldier_num = pRepairUnitVO.nSelectRepairCount;
                pList.Add(pArmyDesc);
            }

            return pList;
        }
    }

    public List<DefenceInfo> pReqDefenceInfoList
    {
        get
        {
            // As with the army list, every unit appears, with its id and selected count.
            List<DefenceInfo> pList = new List<DefenceInfo>();

            foreach(KeyValuePair<int, RepairUnitVO> pItem in m_pRepairUnitVODictionary)
            {
                RepairUnitVO pRepairUnitVO = pItem.Value;
                DefenceInfo pDefenceInfo = new DefenceInfo();
                pDefenceInfo.id = pRepairUnitVO.id;
                pDefenceInfo.num = pRepairUnitVO.nSelectRepairCount;

                pList.Add(pDefenceInfo);
            }

            return pList;
        }
    }

    /// <summary>
    /// The totals are held as ulong and cast to int on read.
    /// </summary>
    public int nTotalInstantPrice { get { return (int)m_ulTotalInstantPrice; } }
    /// <summary>
    /// Computed live from the active unit rather than from the totals: 3 selected at 20 each gives
    /// 60.
    /// </summary>
    public int nMilitaryExpenditure { get { return m_pRepairUnitVO.nSelectRepairCount * m_pRepairUnitVO.resourceCost; } }
    public int nTotalMilitaryExpenditure { get { return (int)m_ulTotalMilitaryExpenditure; } }
    public int nTotalSelectCount { get { return (int)m_ulTotalSelectCount; } }
    public int nTotalTrainingTime { get { return (int)m_ulTotalTrainingTime; } }
    public int nTotalTrainingTimeWithRate { get { return (int)m_ulTotalTrainingTimeWithRate; } }
}
