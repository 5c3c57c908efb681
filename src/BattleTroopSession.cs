/*
 * Holds the player's troop selection before an army is sent. It is a lazily created singleton list
 * of TroopVO slots, each with a unit type, a count and a hero flag. The mutators edit that list
 * and dispatch ON_TROOP_CHANGE or ON_NUM_CHANGE so that listeners can refresh. The read-only
 * properties combine the list with unit config from BattleUnitProxy, army stock from LoginService
 * and buffs from CalBuffUtil. From these they derive capacity, carry load, slowest speed and
 * remaining soldiers. The reason field should be set first, because it turns off hero use and caps
 * capacity for mass and reinforce sends.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleTroopSession : TEventDispatcher
{
	/// <summary>
	/// Dispatched by edits that change only counts or hero flags: updateArmyNum and updateHero.
	/// </summary>
	public const string ON_NUM_CHANGE = "ON_NUM_CHANGE";
	/// <summary>
	/// Dispatched by updateTroop and reset, and by restrainMaxNum, which also passes a bool saying
	/// whether any count was clamped.
	/// </summary>
	public const string ON_TROOP_CHANGE = "ON_TROOP_CHANGE";
	public SendTroopReasoinEnum reason;
	/// <summary>
	/// Used only by totalArmyNum, as an upper bound for the mass and reinforce reasons.
	/// </summary>
	public int reinforceMaxNum;
	public int cityMonsterPos;
	public data.MapMonsterNode monsterNode;
	/// <summary>
	/// Read by totalCarry together with sourceType to decide whether the carry total is divided by
	/// a configured parameter.
	/// </summary>
	private int _armyActionType;
	public int sourceType;

	private static BattleTroopSession _instance;
	private List<TroopVO> _list = new List<TroopVO> ();

	public BattleTroopSession ()
	{
	}

	public int armyActionType {
		get {
			return _armyActionType;
		}
		set {
			_armyActionType = value;
		}
	}

	public static BattleTroopSession instance {
		get {
			if (_instance == null) {
				_instance = new BattleTroopSession ();
			}
			return _instance;
		}
	}

	public List<TroopVO> list {
		get {
			return _list;
		}
	}

	/// <summary>
	/// Number of troop slots allowed, from CalBuffUtil; totalArmyNum walks slot ids 0 to this value
	/// minus one.
	/// </summary>
	public int troopNum {
		get {
			int num = CalBuffUtil.getTroopNumByTecAndStrongHold ();
			return num;
		}
	}

	public bool canUseHero {
		get {
			// Mass support and both reinforce reasons never allow a hero, whatever HeroService
			// reports.
			if (reason == SendTroopReasoinEnum.MASS_SUPPORT) {
				return false;			
			}
			if (reason == SendTroopReasoinEnum.REINFORCE || reason == SendTroopReasoinEnum.REINFORCE_MIRACLE) {
				return false;
			}
			return HeroService.GetInstance.hasEnbaleHero;
		}
	}

	//是否有维修兵，英雄技能
	public bool haveRepaireTroop {
		get {
			List<BuildingVO> builds = BuildingService.instance.getBuildingList ();
			BuildingVO vo = builds.Find (p => {
				// A soldier nest counts only while it is neither destroyed nor being destroyed.
				if (p.advancedVO.type == (int)BuildingTypeEnum.SOLDIER_NEST && p.baseInfo.status != (int)BuildingStatusEnum.DESTROYED && p.baseInfo.status != (int)BuildingStatusEnum.DESTROYING) {
					return true;
				}
				return false;
			});
			if (vo != null) {
				// With such a building, either the login repair flag or an active RepairProgrss
				// progress entry is enough; without the building the result is false.
				if (LoginService.Instance.loginInfo.repair_flag == 1) {
					return true;	
				}
				List<data.ProgressInfo> progresses = ProgressService.instance.getProgressList ();
				data.ProgressInfo progress = progresses.Find (p => p.type == data.ProgressType.RepairProgrss);
				if (progress != null) {
					return true;
				}
			}
			return false;	
		}
	}
	
	/// <summary>
	/// Per-troop cap is the base capacity for the unit, plus getHeroCap only when this troop
	/// carries the hero and the login data has hero_change_info. For example, a base of 1000 and a
	/// hero cap of 200 give 1200. An unknown troopId gives the base alone.
	/// </summary>
	public int getMaxArmyNum(int troopId,int unitID) {
		int maxNum = CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter (unitID);
		bool hasHero = false;
		TroopVO vo = getTroopVOByID (troopId);
		if (vo != null && vo.hasHero) {
			hasHero = true;
		}
		// 每个部队携带数目=兵营提供的容量+士兵领导的带兵数
		if (hasHero && LoginService.Instance.loginInfo.home_user_data.hero_change_info != null) {
			maxNum += getHeroCap (unitID);
		}	
		return maxNum;	
	}

	/// <summary>
	/// 英雄 领导力和指挥官的 带兵ADD
	/// </summary>
	/// <returns>The hero battle add.</returns>
	public int getHeroCap(int unitID)
	{
		// Adds the current hero's config cost when a hero id is set, then the hero's unit-capacity
		// and commander buffs for the given unit.
		int num = 0;
		if (HeroService.GetInstance.heroInfo != null && HeroService.GetInstance.heroInfo.hero_id !=0) {
			num +=  HeroDataProxy.instance.getHeroVOByid (HeroService.GetInstance.heroInfo.hero_id).cost;
		}
		num += CalBuffUtil.getBuffByHero (new List<int> () { (int)HeroHitProxy.UNIT_EX, (int)HeroHitProxy.CMDER }, BattleUnitProxy.instance.getUnitVOByID (unitID));
		return num;
	}

	public void reset() {
		_list = new List<TroopVO>();
		dispatchEvent(ON_TROOP_CHANGE);
	}
	
	/// <summary>
	/// An id at or past the list count appends a new troop; any other id updates the troop that has
	/// it. The result is then compacted, so the appended id may be renumbered. With ids 0,1,2,
	/// calling updateTroop(1, t, 0) removes troop 1 and leaves ids 0,1.
	/// </summary>
	public void updateTroop(int id, int type, int num) {
		if (id >= _list.Count) {
			TroopVO tvo = new TroopVO ();
			tvo.type = type;
			tvo.num = num;
			tvo.id = id;
			_list.Add (tvo);
		} else {
			for (int i = 0; i < _list.Count; i++) {
				TroopVO vo = _list [i];
				if (vo.id == id) {
					vo.num = num;
					vo.type = type;
					break;
				}
			}
		}
		removeBlankArmy ();
		dispatchEvent (ON_TROOP_CHANGE);
		
	}
	
	/// <summary>
	/// 移除目前仍未选兵的部队（type ==0;num==0）
	///学攻城化 防止序号错列
	/// </summary>
	private void removeBlankArmy() {
		// Drops every troop with type 0 or a count of zero or less; the i-- makes sure the element
		// that shifts into slot i is checked too.
		for (int i = 0; i < _list.Count; i++) {
			TroopVO vo = _list [i];
			if (vo.type == 0 || vo.num <= 0) {
				_list.RemoveAt (i);
				i--;
			}
		}

		// Renumbers the ids so that they always equal list indexes, which updateTroop's append
		// test relies on.
		for (int i = 0; i < _list.Count; i++) {
			_list [i].id = i;
		}
	}
	
	/// <summary>
	/// 获取没有派兵出去的兵
	/// </summary>
	/// <returns>The army source.</returns>
	public List<object> getArmySource() {
		// Returns unit VOs whose stock minus the amount already chosen in the shared instance's
		// list is positive, in dictionary key order.
		List<object> result = new List<object> ();
		int ret;
		foreach (var item in BattleUnitProxy.instance.dic.Keys) {
			ret = item;
			data.ArmyDesc armydesc = LoginService.Instance.getArmyDescByType (ret);
			int num = instance.getUnitNumByType(ret) ;
			//大于0 基地自己有人
			if (armydesc != null && armydesc.soldier_num - num>0) {
				result.Add (BattleUnitProxy.instance.dic [ret]);
			}
		}
		return result;
	}

	public bool haveAvialiableArmy {
		get{
			int ret;
			// Checks raw stock only, ignoring the troops already chosen.
			foreach (var item in BattleUnitProxy.instance.dic.Keys) {
				ret = item;
				data.ArmyDesc armydesc = LoginService.Instance.getArmyDescByType (ret);
				if (armydesc != null && armydesc.soldier_num >0) {
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// 调整输送每队 的兵
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="num">Number.</param>
	public void updateArmyNum(int id, int num) {
		// An unknown id changes nothing but still dispatches the event; blank troops are not
		// removed here.
		for (int i = 0; i < _list.Count; i++) {
			TroopVO vo = _list [i];
			if (vo.id == id) {
				vo.num = num;
				break;
			}
		}
		dispatchEvent (ON_NUM_CHANGE);
	}
	
	/// <summary>
	/// 是否带兵
	/// </summary>
	/// <param name="troopID">Troop I.</param>
	/// <param name="hasHero">If set to <c>true</c> has hero.</param>
	public void updateHero(int troopID, bool hasHero){
		// The matching troop gets the flag and every other troop loses it, so after the call at
		// most one troop carries the hero. Troops without a hero are clamped to their cap without
		// the hero bonus.
		for (int i = 0; i < _list.Count; i++) {
			TroopVO vo = _list[i];
			if (vo.id == troopID) {
				vo.hasHero = hasHero;	
				if(!hasHero && vo.num > getMaxArmyNum(vo.id,vo.type)){
					vo.num = getMaxArmyNum(vo.id,vo.type);
				}
//				当英雄兵营满了时 自动增加
				if(hasHero && vo.num == CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter(vo.type)){
					vo.num = Mathf.Min(getMaxArmyNum(vo.id,vo.type),vo.num + getLeftNumByArmyType(vo.type));
				}
			} else {
				vo.hasHero = false;
				if(vo.num > getMaxArmyNum(vo.id,vo.type)){
					vo.num = getMaxArmyNum(vo.id,vo.type);
				}
			}
			
		}		
		dispatchEvent (ON_NUM_CHANGE);
	}
	
	/// <summary>
	/// 英雄下标
	/// </summary>
	public int heroTroopDex{
		get { 
			// Index of the first troop carrying the hero, or -1 when none does.
			return list.FindIndex (p => {
				bool res = true;
				return p.hasHero == res;
			});
		}		
	}
	
	/// <summary>
	/// 限制最大携带数量
	/// </summary>
	/// <returns>The max number.</returns>
	public void restrainMaxNum(int maxNum) {
		bool shouldTip = false;
		// Clamps every troop to the same limit; the event argument is true if at least one troop
		// was reduced.
		for (int i = 0; i < _list.Count; i++) {
			TroopVO vo = _list[i];
			if(vo.num > maxNum){
				vo.num = maxNum;
				shouldTip = true;
			}
		}	
		dispatchEvent (ON_TROOP_CHANGE,shouldTip);
	}
	
	public TroopVO getTroopVOByID(int id) {
		for (int i = 0; i < _list.Count; i++) {
			TroopVO vo = _list [i];
			if (vo.id == id) {
				return vo;
			}
		}
		return null;
	}
	
	/// <summary>
	/// 获取点击出兵器数量
	/// </summary>
	/// <param name="type">Type.</param>
	public int getUnitNumByType(int type) {
		// Sums the counts of all troops of this unit type; the result is 0 when none match.
		int res = 0;
		for (int i = 0; i < _list.Count; i++) {
			TroopVO vo = _list [i];
			if (vo.type == type) {
				res += vo.num;
			}
		}
		return res;
	}

	public int getLeftNumByArmyType(int type){
		data.ArmyDesc desc = LoginService.Instance.getArmyDescByType (type);
		if (desc == null) {
			return 0;
		}

		int troopNum = getUnitNumByType (type);

		// Stock minus the amount chosen, not clamped at zero; a missing army description gives 0.
		int res = desc.soldier_num - troopNum;
		return res;
	}
	/// <summary>
	/// 部队总数量
	/// </summary>
	public int totalChoosedNum {
		get {
			int res = 0;
			list.ForEach (p => {
				res += p.num;
			});
			return res;
		}
	}
	
	/// <summary>
	/// 获取出击部队中最慢的移动速度
	/// </summary>
	public int slowestUnitMoveSpeed{
		get{
			List<BattleUnitVO> arr = new List<BattleUnitVO>();
			list.ForEach(p=>{
				arr.Add(BattleUnitProxy.instance.getUnitVOByID(p.type));
			});
			// Sorts ascending by moveSpeed, so the first entry is the slowest unit; an empty
			// selection returns 100.
			arr.Sort((BattleUnitVO p1, BattleUnitVO p2) =>
			         {
				return p1.moveSpeed - p2.moveSpeed > 0 ? 1 : p1.moveSpeed - p2.moveSpeed < 0 ? -1 : 0;
			});
			if(arr.Count > 0){
				return arr[0].moveSpeed;
			}
			return 100;
		}
	}

	/// <summary>
	/// 部队总载重
	/// </summary>
	/// <value>The total carry.</value>
	public int totalCarry{
		get{
			int res = 0;
			list.ForEach(p=>{
				BattleUnitVO vo = BattleUnitProxy.instance.getUnitVOByID(p.type);
				if(vo != null){
					int buff = CalBuffUtil.getTotalBuff(new List<int>(){(int)EffecTypeEnum.EFFECT_TRANSPORT_CARRI,(int)CityFunctionType.MilitaryStation},vo,true);
					if(p.hasHero){
						buff += CalBuffUtil.getBuffByHero(new List<int>(){(int)EffecTypeEnum.EFFECT_TRANSPORT_CARRI,(int)CityFunctionType.MilitaryStation},vo);
					}
					// The buff is in ten-thousandths: 100 units with capacity 50 and a buff of
					// 2000 give ratio 1.2 and a carry of 6000, truncated per troop.
					float ratio = (10000 + buff) * 1f/10000f;
					float num = p.num * vo.transportCapacity * ratio;
					int citynum = (int)num;
					res += citynum;
				}
			});

			// When collecting a resource at or above FOOD, the total is divided by the int
			// parameter keyed "heigh_res" plus the source type, and truncated; 6000 with a divisor
			// of 4 gives 1500.
			if(armyActionType ==(int) ArmyActionType.COLLECT_RESOURCE && sourceType >= (int)ResourceType0rStoneType.FOOD){
				int divNum = ParamConfProxy.instance.GetIntParam("heigh_res"+sourceType);
				res = (int)(res * 1f / divNum);
			}
			return res;
		}
	}
	/// <summary>
	/// 部队中是否有带英雄
	/// </summary>
	/// <value><c>true</c> if this instance has hero; otherwise, <c>false</c>.</value>
	public bool hasHero{
		get{
			return list.Find (p => {
				return p.hasHero == true;
			}) != null;
		}
	}
	
	/// <summary>
	/// 部队总容量
	/// </summary>
	/// <value>The total army number.</value>
	public int totalArmyNum {
		get { 
			
			int res = 0;
			// Looks up each slot id; a filled slot adds its unit's capacity plus the hero cap when
			// it has the hero, and an empty slot adds the capacity computed for type 0.
			for(int i = 0;i < troopNum;i ++){
				var vo = list.Find (p => {
					return p.id == i;
				});
				if(vo != null){
					res += CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter(vo.type);
					if(vo.hasHero){
						res += getHeroCap(vo.type);
					}
				} else {
					res += CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter(0);
				}
			}
			
			// For mass, reinforce and mass-support sends, the sum is capped by reinforceMaxNum.
			if ((reason == SendTroopReasoinEnum.CREATE_MASS || reason == SendTroopReasoinEnum.REINFORCE||reason == SendTroopReasoinEnum.REINFORCE_MIRACLE||
				reason == SendTroopReasoinEnum.MASS_SUPPORT||reason==SendTroopReasoinEnum.UNLOCK_AND_MASS)) {
				return Mathf.Min(res,reinforceMaxNum);
			}
			return res;
		}
	}

	/// <summary>
	/// 特勤大战用 全部队中是否每队都有1个兵
	/// </summary>
	/// <returns><c>true</c>, if unit every troop was haved 1, <c>false</c> otherwise.</returns>
	public bool have1UnitEveryTroop(){
		// True when no troop has more than one unit, and also true for an empty list.
		bool res = true;
		list.ForEach (p => {
			if(p.num > 1){
				res = false;
			}
		});
		
		return res;
	}
}
