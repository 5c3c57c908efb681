/*
 * Lazily created singleton that holds the state of one unit-build dialog: the building, the chosen
 * unit, whether it is a defence-system build, and the chosen quantity. CreateSession starts a
 * dialog and selecting a unit resets the count. The maximum buildable count is limited by the
 * building's capacity and by the scarcest resource. Time, instant price and resource cost are
 * derived from the selected count through the cost-reduction buffs.
 */
using UnityEngine;

/// <summary>
/// 兵种建造的Session
/// </summary>
public class BattleUnitBuildSession : TEventDispatcher
{
	#region 静态

	/// <summary>
	/// Created on first access to GetInstance; HasInstance checks for it without creating it.
	/// </summary>
	private static BattleUnitBuildSession m_pInstance;

	#endregion

	private BattleUnitVO m_pBattleUnitVO;
	private BuildingVO m_pBuildingVO;
	private bool m_bIsDefenceSystemSession;
	/// <summary>
	/// Cached upper bound from the last CalculateMaxValue call, used by SetSelectCount to clamp the
	/// count.
	/// </summary>
	private ulong m_ulMaxValue;
	private ulong m_ulSelectCount;

	public bool bIsDefenceSystemSession
	{ get { return m_bIsDefenceSystemSession; } }

	/// <summary>
	/// 获取单例
	/// </summary>
	public static BattleUnitBuildSession GetInstance
	{
		get
		{
			if (m_pInstance == null)
			{
				m_pInstance = new BattleUnitBuildSession();
			}
			return m_pInstance;
		}
	}

	/// <summary>
	/// 存在实例
	/// </summary>
	public static bool HasInstance
	{
		get { return m_pInstance != null; }
	}

	/// <summary>
	/// 创建兵种建造Session
	/// </summary>
	public void CreateSession(BuildingVO pBuildingVO, bool bIsDefenceSystemSession = false)
	{
		// Resets the cached max and the selection; no max is computed until a unit is assigned to
		// pActiveBattleUnit.
		m_pBuildingVO = pBuildingVO;
		m_bIsDefenceSystemSession = bIsDefenceSystemSession;
		m_ulMaxValue = 0;
		m_ulSelectCount = 0;
	}

	/// <summary>
	/// 建筑
	/// </summary>
	public BuildingVO pBuildingVO
	{
		get { return m_pBuildingVO; }
	}

	/// <summary>
	/// 选择兵种
	/// </summary>
	public BattleUnitVO pActiveBattleUnit
	{
		get { return m_pBattleUnitVO; }
		set
		{
			// Changing the unit clears the count and recomputes the max for the new unit's costs.
			m_pBattleUnitVO = value;
			m_ulMaxValue = 0;
			m_ulSelectCount = 0;
			CalculateMaxValue();
		}
	}

	/// <summary>
	/// 选择数量
	/// </summary>
	public int nSelectCount
	{
		get { return (int)m_ulSelectCount; }
		// Negative input becomes 0 before the ulong conversion.
		set { SetSelectCount(value >= 0 ? (ulong)value : 0); }
	}

	private void SetSelectCount(ulong ulValue)
	{
		ulValue = ulValue >= 0 ? ulValue : 0;
		// Clamped against the cached max; for example, with a max of 12, setting 20 stores 12.
		ulValue = ulValue <= m_ulMaxValue ? ulValue : m_ulMaxValue;
		if (ulValue == m_ulSelectCount)
		{
			return;
		}
		m_ulSelectCount = ulValue;
	}

	/// <summary>
	/// 最大数量
	/// </summary>
	public int nMaxValue
	{
		// Recomputed on every read, so it tracks the current resources and also refreshes the
		// cached bound.
		get { return (int)CalculateMaxValue(); }
	}

	private ulong CalculateMaxValue()
	{
		// 建筑的容量中的最大数量一定是小于uint.MaxValue的
		ulong ulBuildingContainerMax = (ulong)BuildingScaleConfProxy.GetInstance.GetMaxContentByType(m_pBuildingVO.advancedVO.type);
		ulong ulResourceLimitMax = 0;
		if (m_bIsDefenceSystemSession)
		{
			// In a defence session, units that already exist take up the shared capacity, so they
			// are subtracted.
			ulBuildingContainerMax -= (ulong)DefenceSystemService.GetInstance.GetALLUnitCount();
		}
		ulong[] ulResourceCostMaxArray = new ulong[5];
		for (int i = 0; i < 5; i++) //玩家现有资源能造几个兵
		{
			//除数为0了.自然很大
            if (m_pBattleUnitVO.buildResCostList[i] == 0)
            {
				// A zero cost imposes no limit, so this resource is given a very large count
				// instead of dividing by zero.
				ulResourceCostMaxArray[i] = int.MaxValue;
			}
			else
            {
				// Resource ids are 1 to 5 and match cost index i. The count is the current amount
				// divided by the buff-reduced unit cost, truncated; for example, 1000 of a
				// resource at a reduced cost of 80 gives 12.
				ulResourceCostMaxArray[i] = (ulong)(UserResourceUtil.GetResourceValue(i + 1) * 1f / CalculateCashUtil.Reducing(m_pBattleUnitVO.buildResCostList[i], CalBuffUtil.getTotalBuff(m_pBattleUnitVO.resourceReducingFuncList, m_pBattleUnitVO, false)));

			}
				
		}
		System.Array.Sort(ulResourceCostMaxArray);
		// After an ascending sort, the first entry is the scarcest resource and sets the limit.
		ulResourceLimitMax = ulResourceCostMaxArray[0];
		// If either limit is zero the max is 0; otherwise it is the smaller of capacity and
		// resources, for example min(50, 12) = 12.
		if (ulBuildingContainerMax > 0 && ulResourceLimitMax > 0)
		{
			m_ulMaxValue = System.Math.Min(ulBuildingContainerMax, ulResourceLimitMax);
		}
		else
		{
			m_ulMaxValue = 0;
		}

		return m_ulMaxValue;
	}

	/// <summary>
	/// 训练耗时
	/// </summary>
	public int nTrainingTime
	{
		get
		{
			// Total time is unit time times count, reduced by the time buffs.
			return (int)CalculateCashUtil.Reducing(m_pBattleUnitVO.buildtime * m_ulSelectCount, CalBuffUtil.getTotalBuff(m_pBattleUnitVO.timeReducingFuncList, m_pBattleUnitVO, false));
		}
	}

	/// <summary>
	/// 立即训练价格
	/// </summary>
	public int nInstantPrice
	{
		get
		{
			// Uses the unreduced total time; a zero count or zero time gives a price of 0.
			int nValue = (int)(m_pBattleUnitVO.buildtime * m_ulSelectCount);
			if (nValue == 0)
			{
				return 0;
			}
			return CalculateCashUtil.GetCash(CalculateCashUtil.GetCashByTime(nValue, 0));
		}
	}

	/// <summary>
	/// 资源消耗
	/// </summary>
	public ulong GetResourceCostByResID(int nID)
	{
		// The id is 1-based, matching the indexing in CalculateMaxValue.
		return CalculateCashUtil.Reducing(m_pBattleUnitVO.buildResCostList[nID - 1] * m_ulSelectCount, CalBuffUtil.getTotalBuff(m_pBattleUnitVO.resourceReducingFuncList, m_pBattleUnitVO, false));
	}

	/// <summary>
	/// 军资支出
	/// </summary>
	public int nMilitaryExpenditure
	{
		// Military expenditure is the per-unit resourceCost times the clamped count.
		get { return m_pBattleUnitVO.resourceCost * nSelectCount; }
	}
}
