/// <summary>
/// Represents a unit on a repair screen. It copies a battle unit's config from BattleUnitProxy and
/// adds how many units can be repaired and how many are selected. Repair time and resource costs
/// are half the build values, then reduced by the unit's buff lists.
/// </summary>
public class RepairUnitVO : BattleUnitVO
{
	int m_nUnitNumber;
	int m_nSelectRepairCount;
	
	public RepairUnitVO(int nID, int nCount)
	{
		// The three constructors differ only in where the unit ID and count come from.
		SetBattleUnitVO(BattleUnitProxy.instance.getUnitVOByID(nID));
		m_nUnitNumber = nCount;
	}
	
	public RepairUnitVO(data.ArmyDesc pArmyDesc)
	{
		SetBattleUnitVO(BattleUnitProxy.instance.getUnitVOByID(pArmyDesc.soldier_type));
		m_nUnitNumber = pArmyDesc.soldier_num;
	}

	public RepairUnitVO(data.DefenceInfo pDefenceInfo)
	{
		SetBattleUnitVO(BattleUnitProxy.instance.getUnitVOByID(pDefenceInfo.id));
		m_nUnitNumber = pDefenceInfo.num;
	}
	
	public int nRepairableCount
	{
		get { return m_nUnitNumber; }
		set {m_nUnitNumber = value;}
	}
	
	public int nSelectRepairCount
	{
		get { return m_nSelectRepairCount; }
		set {m_nSelectRepairCount = value;}
	}

	public ulong ulSelectRepairCount
	{
		get { return (ulong)m_nSelectRepairCount; }
	}
	
	public ulong[] arrResourceCosts
	{
		get 
		{
			// Loops over five resource slots, so buildResCostList must have at least five entries.
			ulong[] arrCurResources = new ulong[5];
			for(int i = 0; i < 5; ++i)
			{
				// Halves each build cost before the buff reduction, and the cast truncates, so 301
				// becomes 150. Unlike ulTimeCost, this value is not multiplied by the selected
				// count.
				ulong ulTempRes = (ulong)((double)buildResCostList[i] * 0.5);
				arrCurResources[i] = CalculateCashUtil.Reducing(ulTempRes, 
					CalBuffUtil.getTotalBuff(resourceReducingFuncList, this, false));
			}
			return arrCurResources;
		}
	}
	
	public ulong ulTimeCostWithRate
	{
		get
		{
			return CalculateCashUtil.Reducing(ulTimeCost, 
				CalBuffUtil.getTotalBuff(timeReducingFuncList, this, false));
		}
	}

	public int nTimeCost
	{
		// Narrows ulTimeCost to int.
		get { return (int) ulTimeCost; }
	}	
	
	public ulong ulTimeCost
	{
		// Half the build time per unit, times the selected count: buildtime 60 with 3 selected
		// gives 90, and 0 selected gives 0.
		get { return (ulong)(buildtime * 0.5 * m_nSelectRepairCount); }
	}
	
	/// <summary>
	/// Assigns each listed config field from the proxy's unit to this instance.
	/// </summary>
	void SetBattleUnitVO(BattleUnitVO pBattleUnitVO)
	{
		id = pBattleUnitVO.id;
		name = pBattleUnitVO.name;
		desc = pBattleUnitVO.desc;
		resid = pBattleUnitVO.resid;
		damage = pBattleUnitVO.damage;
		defence = pBattleUnitVO.defence;
		hp = pBattleUnitVO.hp;
		rank = pBattleUnitVO.rank;
		type = pBattleUnitVO.type;
		restraintList = pBattleUnitVO.restraintList;
		restrainedList = pBattleUnitVO.restrainedList;
		speed = pBattleUnitVO.speed;
		exp = pBattleUnitVO.exp;
		power = pBattleUnitVO.power;
		buildResCostList = pBattleUnitVO.buildResCostList;
		dependList = pBattleUnitVO.dependList;
		buildtime = pBattleUnitVO.buildtime;
		transportCapacity = pBattleUnitVO.transportCapacity;
		resourceCost = pBattleUnitVO.resourceCost;
		timeReducingFuncList = pBattleUnitVO.timeReducingFuncList;
		resourceReducingFuncList = pBattleUnitVO.resourceReducingFuncList;
		showTechFuncList = pBattleUnitVO.showTechFuncList;
		moveSpeed = pBattleUnitVO.moveSpeed;
	}
}
