/*
 * Keeps a client-side cache of battle-map state built from server messages and sends the
 * battle-related requests. The BattleService singleton subscribes to SocketWrapper when first
 * created. onSeverMsg switches on the command id and either updates its own caches or edits lists
 * held by LoginService, then raises string-named events for listeners. Its caches are the tile
 * dictionary, the army list, the attack animations, kings, union nicks and open kingdoms. Request
 * methods fill a CsInfo and hand it to SocketWrapper.SendData, usually returning that call's
 * result. kill unsubscribes and drops the singleton, so the next Instance access builds a fresh
 * one with a new subscription.
 */
using data;
using System;
using System.Collections.Generic;

/// <summary>
/// Contents of one map tile. Each setter clears every slot before storing a non-null value, and the
/// fields change only through the setters and reset. So at most one of the five slots is non-null
/// at any time.
/// </summary>
public class BattleMapInfoVO 
{
	private MapCityNode _cityInfo;  //只会有0或1个
	private MapSouceNode _sourceInfo;  //只会有0或1个
	private MapCampNode _campInfo;  //只会有0或1个
	private MapCenterNode _miracleNode;  //只会有0或1个
	private MapMonsterNode _monsterNode;  //只会有0或1个

	public BattleMapInfoVO()
	{
	}

	//////////////////////////////////////////////////////////////////////////////////////getter/setter
	public MapCityNode cityInfo
	{
		get { return _cityInfo; }
		set 
		{
			// A non-null value wipes the other four slots first. For example, a tile holding a
			// city that then gets a source ends with cityInfo null. Assigning null clears only
			// this slot.
			if (value != null)
			{
				reset();
			}
			_cityInfo = value; 
		}
	}

	public MapSouceNode sourceInfo
	{
		get { return _sourceInfo; }
		set 
		{ 
			if (value != null)
			{
				reset();
			}
			_sourceInfo = value; 
		}
	}

	public MapCampNode campInfo
	{
		get { return _campInfo; }
		set 
		{ 
			if (value != null)
			{
				reset();
			}
			_campInfo = value; 
		}
	}

	public MapCenterNode miracleNode
	{
		get { return _miracleNode; }
		set 
		{ 
			if (value != null)
			{
				reset();
			}
			_miracleNode = value; 
		}
	}

	public MapMonsterNode monsterNode
	{
		get { return _monsterNode; }
		set 
		{ 
			if (value != null)
			{
				reset();
			}
			_monsterNode = value; 
		}
	}

	//////////////////////////////////////////////////////////////////////////////////public methods
	public void reset()
	{
		_cityInfo = null;
		_campInfo = null;
		_sourceInfo = null;
		_miracleNode = null;
		_monsterNode = null;
	}
}

/// <summary>
/// Singleton that turns socket responses into cached map, army and animation state and raises
/// events for the UI.
/// </summary>
public class BattleService:TEventDispatcher
{
	public const string ON_MAP_INFO_CHANGE = "ON_MAP_INFO_CHANGE";
	public const string ON_BATTLE_OBJECT_ARMY_CHANGE = "ON_BATTLE_OBJECT_ARMY_CHANGE";
	public const string ON_FIGHT_RESULT = "ON_FIGHT_RESULT";
	public const string ON_WORLD_MAP_CHANGE = "ON_WORLD_MAP_CHANGE";
	public const string ON_MY_OUT_ARMY_CHANGE = "ON_MY_OUT_ARMY_CHANGE";
	public const string ON_MY_SOURCE_ARMY_CHANGE = "ON_MY_SOURCE_ARMY_CHANGE";
	public const string ON_ALLIANCE_HELP_ARMY_CHANGE = "ON_ALLIANCE_HELP_ARMY_CHANGE";
	public const string ON_OUT_ARMY_PROGRESS_CHANGE = "ON_OUT_ARMY_PROGRESS_CHANGE";
	public const string ON_MY_MASS_ARMY_CHANGE = "ON_MY_MASS_ARMY_CHANGE";
	public const string ON_TELPORT_HAPPEN = "ON_TELPORT_HAPPEN";
	public const string ON_RANDOM_TELPORT = "ON_RANDOM_TELPORT";
	public const string ON_REINFORCE_ARRIVE = "ON_REINFORCE_ARRIVE";
	public const string ON_ATK_ANI_CHANGE = "ON_ATK_ANI_CHANGE";
	public const string ON_GET_UNION_NICK = "ON_GET_UNION_NICK";
	public const string ON_GET_KINGS = "ON_GET_KINGS";
	public const string ON_ADD_ARMY_IN_BATTLEFILED = "ON_ADD_ARMY_IN_BATTLEFILED";

	/// <summary>
	/// Created lazily by Instance and cleared by kill.
	/// </summary>
	private static BattleService _instance;

	//////////////////////////////////////////////////////////////////////////////public data
	public List<AtkAniData> atkList = new List<AtkAniData>();
	/// <summary>
	/// Set true only by a successful RspKing and reset to false on either login response.
	/// </summary>
	public bool gotKings = false;

	//////////////////////////////////////////////////////////////////////////////public dic
	public Dictionary<int,string> unionNickDic = new Dictionary<int, string>();

	//////////////////////////////////////////////////////////////////////////////private data
	public CmdRspBigMap worldMapInfo = new CmdRspBigMap();
	/// <summary>
	/// Acts as a set of open kingdom ids; only key presence is read.
	/// </summary>
	private Dictionary<int,bool> _enableKingdoms = new Dictionary<int, bool>();
	private List<ArmyShowInfo> _armyInfoList = new List<ArmyShowInfo>();
	/// <summary>
	/// Keys come from PositionUtil.positionToKey, so the getBattleMapInfo overloads must build keys
	/// the same way.
	/// </summary>
	private Dictionary<string,BattleMapInfoVO> _mapInfoDic = new Dictionary<string, BattleMapInfoVO>();	//key由坐标生成
	/// <summary>
	/// Scratch data for one updateMapInfo call; it is replaced at both the start and the end of
	/// that call.
	/// </summary>
	private TelportData telportData = new TelportData();
	private List<KingInfo> kings = new List<KingInfo>();

	//////////////////////////////////////////////////////////////////////////////construct function
	public BattleService()
	{
		// Runs on the first Instance access, so merely reading Instance starts message handling.
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
	}

	////////////////////////////////////////////////////////////////////public calss functions
	public static BattleService Instance
	{
		get 
		{
			if (_instance == null)
			{
				_instance = new BattleService();
			}
			return _instance; 
		}
	}

	/// <summary>
	/// Lets callers check for the singleton without creating it, since creating it would also
	/// subscribe to the socket.
	/// </summary>
	public static bool hasInstance()
	{
		return _instance != null;
	}
	////////////////////////////////////////////////////////////////////public functions
	public void kill()
	{
		// Listeners are removed first. The socket handler is detached only if SocketWrapper still
		// exists, so that this call does not create one.
		removeAllEventListeners();
		if (SocketWrapper.hasInstance)
		{
			SocketWrapper.Instance.OnSeverMsg -= onSeverMsg;
		}
		_instance = null;
	}

	/////////////////////////////////////////////////////////////////////server msg handler
	//收到服务器返回数据
	private void onSeverMsg(CsInfo info)
	{
		// Every case except the two login responses ignores replies whose result is nonzero.
		CmdID cmd = info.cmd;
		switch (cmd)
		{
			case CmdID.RspGetMapInfo:
				if (info.result == 0)
				{
					updateMapInfo(info.rsp_mapinfo);
				}
				break;

			case CmdID.RspLogin:
				{
					// A login drops the animations, armies, tiles and open kingdoms. unionNickDic,
					// kings and worldMapInfo are kept, although gotKings goes back to false.
					atkList.Clear();
					_armyInfoList.Clear();
					_mapInfoDic = new Dictionary<string, BattleMapInfoVO>();
					_enableKingdoms = new Dictionary<int, bool>();
					gotKings = false;
				}
				break;

			case CmdID.RspBigMap:
				if (info.result == 0)
				{
					updateWorldMap(info.rsp_bigmap);
				}
				break;

			case CmdID.ReqKing:
				break;
			case CmdID.RspKing:
				{
					if (info.result == 0)
					{
						// The list is replaced, not merged, before ON_GET_KINGS fires.
						kings = info.ext_info1.rsp_king.king_list;
						gotKings = true;
						dispatchEvent(ON_GET_KINGS);
					}
				}
				break;
			case CmdID.RspArmyInfo:
				if (info.result == 0)
				{
					updateArmyInfo(info.rsp_armyinfo,info);
				}
				break;
			case CmdID.RspArmyInfoChange:
				if (info.result == 0)
				{
					// A single changed army is upserted into LoginService's out_army, matched by
					// inst_id. A type of 0 removes it and also clears its march progress. For
					// that, the code passes a ProgressInfo carrying only the key "userID_instId"
					// (for example "1001_7").
					ArmyInfo armyInfo = info.ext_info.rsp_army_info_change.armyinfo_list;
					int existIndex = LoginService.Instance.loginInfo.home_user_data.army_info.out_army.FindIndex(p => p.show_info.inst_id == armyInfo.show_info.inst_id);
					if (armyInfo.show_info.type == 0)
					{
						if (existIndex >= 0)
						{
							LoginService.Instance.loginInfo.home_user_data.army_info.out_army.RemoveAt(existIndex);
						}
						ProgressInfo progress = new ProgressInfo();
						progress.param = LoginService.Instance.userID+"_"+armyInfo.show_info.inst_id;
					    updateOutArmyProgress(progress);
					}
					else
					{
						if (existIndex >= 0)
						{
							LoginService.Instance.loginInfo.home_user_data.army_info.out_army[existIndex] = armyInfo;
						}
						else
						{
							LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Add(armyInfo);
						}
					}
					// After the army list is updated, each non-null progress entry with a
					// non-empty param is applied. The event then carries the changed army.
					info.ext_info.rsp_army_info_change.progress_info.ForEach(p =>
					{
						if (p != null && (p.param != String.Empty && p.param != null))
						{
							updateOutArmyProgress(p);	
						}
					});
					dispatchEvent(ON_MY_OUT_ARMY_CHANGE,armyInfo);
				}
				break;
			case CmdID.RspOutSourceArmyChange:
				if (info.result == 0)
				{
					// Same upsert and remove-on-type-0 pattern for source armies, but without
					// progress handling, and the event has no payload.
					OutArmySourceInfo armyInfo = info.ext_info.rsp_out_source_army_change.out_source_army;
					int existIndex = LoginService.Instance.loginInfo.home_user_data.army_info.source_army.FindIndex(p => p.army_info.show_info.inst_id == armyInfo.army_info.show_info.inst_id);
					if (armyInfo.army_info.show_info.type == 0)
					{
						if (existIndex >= 0)
						{
							LoginService.Instance.loginInfo.home_user_data.army_info.source_army.RemoveAt(existIndex);
						}
					}
					else
					{
						if (existIndex >= 0)
						{
							LoginService.Instance.loginInfo.home_user_data.army_info.source_army[existIndex] = armyInfo;
						}
						else
						{
							LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Add(armyInfo);
						}
					}
					dispatchEvent(ON_MY_SOURCE_ARMY_CHANGE);
				}
				break;
			case CmdID.RspFight:
				if (info.result == 0)
				{
					updateFightResult(info.rsp_fight);
				}
				break;
			case CmdID.RspCityChange:
				if (info.result == 0)
				{
					if (info.rsp_city_change == null)
					{     
						DebugUtil.LogWarning("info.rsp_city_change = null in RspCityChange !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
					}
					else if (info.rsp_city_change.city_show_info.id == LoginService.Instance.userID)
					{
						new HandleSourceChangeInfoCommand().excute(info.rsp_city_change.souce_change_info);
						LoginService.Instance.updateArmy(info.rsp_city_change.city_show_info.army);
						TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.UpdateMissiles(info.rsp_city_change.tactics_missile);
						TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.UpdateDefenceUnitList(info.rsp_city_change.defence_info);
						LoginService.Instance.updateDefenceRepaire(info.rsp_city_change.city_show_info.defence_flag);
						LoginService.Instance.updateTroopRepaire(info.rsp_city_change.city_show_info.repair_flag);
					}
				}
				break;
			case CmdID.RspNewLogin:
				// Same reset as RspLogin.
				atkList.Clear();
				_armyInfoList.Clear();
				_mapInfoDic = new Dictionary<string, BattleMapInfoVO>();	//key由坐标生成
				_enableKingdoms = new Dictionary<int, bool>();
				gotKings = false;
				break;
			case CmdID.RspUnionHelpArmyChange:
				if (info.result == 0)
				{
					// Friend armies are matched by uin. A null or empty army_list removes the
					// entry. ON_REINFORCE_ARRIVE fires only for newly added friends, not for
					// replacements. ON_ALLIANCE_HELP_ARMY_CHANGE fires once after the whole batch.
					for (int i = 0; i < info.rsp_union_help_army_change.army_list.Count; i++)
					{
						var friendArmy = info.rsp_union_help_army_change.army_list[i];
						int existIndex = LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army.FindIndex(p => p.uin == friendArmy.uin);
						if (null == friendArmy.army_list || 0 == friendArmy.army_list.Count)
						{
							if (existIndex >= 0)
							{
								LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army.RemoveAt(existIndex);
							}
						}
						else
						{
							if (existIndex >= 0)
							{
								LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army[existIndex] = friendArmy;
							}
							else
							{
								LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army.Add(friendArmy);
								dispatchEvent(ON_REINFORCE_ARRIVE,friendArmy);
							}
						}
					}
					dispatchEvent(ON_ALLIANCE_HELP_ARMY_CHANGE);
				}
				break;
			case CmdID.RspNuclearAlunch:
				if (info.result == 0)
				{
					// A successful launch removes the held nuke through SWService.
					SWService.instance.removeNuke();
				}
				break;

			case CmdID.RspMove:
				if (info.result == 0)
				{
					// The new city position, the remaining item count and the cash are applied for
					// every move. Item id 2 also raises ON_RANDOM_TELPORT, and item id 3 also
					// stores the target kingdom as base_k.
					updateUserTile(info.rsp_move.target_position);
					TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(info.rsp_move.item_id, info.rsp_move.item_num);
					LoginService.Instance.updateCash(info.rsp_move.cash);
					if (info.rsp_move.item_id == 2)
					{
						dispatchEvent(ON_RANDOM_TELPORT);
					}
					if (info.rsp_move.item_id == 3)
					{
						LoginService.Instance.loginInfo.home_user_data.base_info.base_k = info.rsp_move.target_position.k;
					}
				}
				break;
			case CmdID.RspGetUnionNick:
				if (info.result == 0)
				{
					// Entries with union_id 0 are skipped. The event fires whenever the list is
					// non-empty, even if every entry was skipped.
					List<UnionNickInfo> nickInfoList = info.ext_info1.rsp_get_union_nick.union_info;
					nickInfoList.ForEach(p =>
					{
						if (p.union_id != 0)
						{
							unionNickDic[p.union_id] = p.union_nick;
						}
					});
					if (nickInfoList.Count > 0)
					{
						dispatchEvent(ON_GET_UNION_NICK);
					}
				}
				break;
		}
	}

	////////////////////////////////////////////////////////////////////set city pos
	private void updateUserTile(Position pos)
	{       
	    // Only stores the position; no event is raised here.
	    LoginService.Instance.userPosition = pos;
		DebugUtil.Log("set new city pos " + PositionUtil.getStr(pos));
	}

	////////////////////////////////////////////////////////////////////世界地图
	private void updateWorldMap(CmdRspBigMap info)
	{
		// The kingdom set is rebuilt, so kingdoms missing from the new openmap stop being enabled.
		// For example, openmap [3,5] makes getIsKingdomEnable(3) true and getIsKingdomEnable(4)
		// false.
		worldMapInfo = info;
		_enableKingdoms = new Dictionary<int, bool>();
		for (int i=0;i<info.openmap.Count;i++){
			_enableKingdoms[info.openmap[i].open_k] = true;
		}
		dispatchEvent(ON_WORLD_MAP_CHANGE);
	}

	/////////////////////////////////////////////////////////////////////是否是开放的王国
	public Boolean getIsKingdomEnable(Int32 k){
		return _enableKingdoms.ContainsKey(k);
	}

	////////////////////////////////////////////////////////////////////获取王国交战国id
	public int fightingK
	{
		get{
			// Delegates to EventService and is computed on every read.
			return TInstanceWithEventDispatcher<EventService>.GetInstance.GetKingdomEventEnemyServer();
		}
	}

	////////////////////////////////////////////////////////////////////战斗结果
	private void updateFightResult(CmdRspFight info)
	{
		dispatchEvent(ON_FIGHT_RESULT,info);
	}

	////////////////////////////////////////////////////////////////////外出行军进度
	private void updateOutArmyProgress(ProgressInfo p)
	{
		// The list is ProgressService's own list and is edited in place. An ArmyProgress entry
		// with the same param is removed when no time is left, otherwise replaced or appended. The
		// event fires even when nothing matched.
		List<ProgressInfo> progressList = ProgressService.instance.getProgressList();  	
		int index = progressList.FindIndex(t => t.type == ProgressType.ArmyProgress && t.param == p.param);
		if (ProgressUpdateManager.getLeftTime(p) <= 0)
		{
			if (index >= 0)
			{
				progressList.RemoveAt(index);
			}
		}
		else
		{
			if (index >= 0)
			{
				progressList[index] = p;
			}
			else
			{
				progressList.Add(p);
			}
		}
		dispatchEvent(ON_OUT_ARMY_PROGRESS_CHANGE,p);
	}
	
	////////////////////////////////////////////////////////////////////获取外出行军
	public List<ProgressInfo> getOutArmyProgress()
	{
		// Returns a new filtered list, so removing from it does not affect ProgressService.
		return ProgressService.instance.getProgressList().FindAll(p => p.type == ProgressType.ArmyProgress);
	}

	////////////////////////////////////////////////////////////////////是否是当前场景存活国家
	public Boolean getIsSurviveKingdom(int k)
	{
		return false;	//先不知道区分，全部关闭

	}

	/////////////////////////////////////////////////////////////////////中央区域坐标
	public Position getMapCenterPos()
	{
		// The config value is read on every call as "x|y" (for example "12|34" gives x 12, y 34).
		// The k of the result is left unset, and a value with fewer than two numbers throws on
		// indexing.
		List<int> coordList = SplitToIntList.split(ParamConfProxy.instance.getParam("core_area_pos"),'|');
		Position p = new Position();
		p.x = coordList[0];
		p.y = coordList[1];
		return p;
	}

	/////////////////////////////////////////////////////////////////////是否是中央区域区域坐标
	public Boolean getIsMapCenterPos(Position p)	
	{
		// Compares x and y only, so the kingdom of p is ignored.
		Position center = getMapCenterPos();
		if (center.x == p.x && center.y == p.y)
		{
			return true;
		}
		return false;
	}

	/////////////////////////////////////////////////////////////////////getter
	public List<ArmyShowInfo> armyInfoList
	{
		// Returns the live list, which a snapshot reply replaces with a new instance, so holders
		// of an older reference stop seeing updates.
		get { return _armyInfoList; }
	}


	///////////////////////////////////////////////////////////////////// army info handler
	private void updateArmyInfo(CmdRspArmyInfo info , CsInfo csinfo)
	{
		// total_flag 1 marks a full snapshot, so the stored list is replaced before the entries
		// are applied.
		if (info.total_flag == 1)
		{
			_armyInfoList = new List<ArmyShowInfo>();
		}
		List<ArmyShowInfo> atkAniArr = new List<ArmyShowInfo>();
		for (int i=0;i<info.armyinfo_list.Count;i++){
			//未设置起终点
			if(info.armyinfo_list[i].from==null || info.armyinfo_list[i].target==null)
			{
				if (info.armyinfo_list[i].ani_param>0)
				{
					// The stored army is looked up before removeArmyInfo. Otherwise it would
					// already be gone and its animation could not be queued. In a snapshot, only
					// armies added earlier in the same batch can be found.
					ArmyShowInfo killerInfo = getArmyInfoByIndex(info.armyinfo_list[i].index);
					if (killerInfo != null)
					{
						atkAniArr.Add(killerInfo);
					}
					DebugUtil.Log("get ani param "+info.armyinfo_list[i].ani_param+" when del army");
				}
				removeArmyInfo(info.armyinfo_list[i].index);
			}
			else
			{
				// Otherwise the army is upserted by its index string, and
				// ON_ADD_ARMY_IN_BATTLEFILED fires only for armies not yet stored.
				ArmyShowInfo storedInfo = getArmyInfoByIndex(info.armyinfo_list[i].index);
				//已经加入的军队，执行更新
				if (storedInfo==null){
					_armyInfoList.Add(info.armyinfo_list[i]);
					dispatchEvent(ON_ADD_ARMY_IN_BATTLEFILED,info.armyinfo_list[i]);

				}
				else
				{
					updateArmyInfo(info.armyinfo_list[i]);
				}

				// Only recent attacks animate. With serverTime 1000, a begin_time of 995 qualifies
				// and 994 does not, matching the 5-unit window of AtkAniData.isAtkEnd.
				if (info.armyinfo_list[i].ani_param>0&&info.armyinfo_list[i].begin_time>=LoginService.Instance.serverTime - 5)
				{
					atkAniArr.Add(info.armyinfo_list[i]);
					DebugUtil.Log("get ani param "+info.armyinfo_list[i].ani_param+" when update/add army");
				}
			}
		}
		// Fires once per reply, before the queued animations are added, so listeners see the
		// updated army list first.
		dispatchEvent(ON_BATTLE_OBJECT_ARMY_CHANGE);

		for (int i=0;i<atkAniArr.Count;i++)
		{
			// Copies the army's animation parameter, endpoints, owner id, start time and name into
			// a fresh AtkAniData.
			AtkAniData aniData = new AtkAniData();
			ArmyShowInfo armyInfo = atkAniArr[i];
			aniData.aniParam = armyInfo.ani_param;
			aniData.armyIndex = armyInfo.index;
			aniData.startPos = armyInfo.from;
			aniData.endPos = armyInfo.target;
			aniData.uin = armyInfo.id;
			aniData.beginTime = armyInfo.begin_time;
			aniData.name = armyInfo.name;
			addAtkData(aniData);
		}
	}

	///////////////////////////////////////////////////////////////////// 添加攻击动画
	public void addAtkData(AtkAniData data)
	{
		// Replaces any entry for the same army or appends one, raising ON_ATK_ANI_CHANGE in both
		// cases.
		int index = atkList.FindIndex(p => p.armyIndex == data.armyIndex);
		if (index >= 0)
		{
			atkList[index] = data;
			dispatchEvent(ON_ATK_ANI_CHANGE);
		}
		else
		{
			atkList.Add(data);
			dispatchEvent(ON_ATK_ANI_CHANGE);
		}
	}

	///////////////////////////////////////////////////////////////////// 移除攻击动画
	public void removeAtkData(AtkAniData data)
	{
		// Matches by armyIndex only; the event fires only when an entry was removed.
		int index = atkList.FindIndex(p => p.armyIndex == data.armyIndex);
		if (index >= 0)
		{
			atkList.RemoveAt(index);
			dispatchEvent(ON_ATK_ANI_CHANGE);
		}
	}

	///////////////////////////////////////////////////////////////////// 移除军队
	public void removeArmyInfo(String index)
	{
		for (int i=0;i<_armyInfoList.Count;i++){
			if (_armyInfoList[i].index == index)
			{
				_armyInfoList.Remove(_armyInfoList[i]);
				if (i!=0)
				{
					i--;
				}
			}
		}
	}

	///////////////////////////////////////////////////////////////////// 更新军队
	private void updateArmyInfo(ArmyShowInfo info)
	{
		// Replaces the first entry with the same index and does nothing when there is none.
		for (int i=0;i<_armyInfoList.Count;i++){
			if (_armyInfoList[i].index == info.index)
			{
				_armyInfoList[i] = info;
				break;
			}
		}
	}


	///////////////////////////////////////////////////////////////////// 获取军队信息
	public ArmyShowInfo getArmyInfoByIndex(String index)
	{
		// Linear search by index string; returns null when absent.
		int len = _armyInfoList.Count;
		for (int i=0;i<len;i++){
			if (_armyInfoList[i].index==index)
			{
				return _armyInfoList[i];
			}
		}
		return null;
	}

	///////////////////////////////////////////////////////////////////// 军队行动
	public UInt32 reqArmyAction(List<ArmyDesc> troops , int id , Position from , Position to , int type , int heroID,
	                            int heroTroopDex, Int32 monsterID = 0)
	{
		CmdReqArmyAction req = new CmdReqArmyAction();
		req.army_info = new ArmyInfo();
		// A null troops list yields an army with no troop descriptions.
		for (int i=0;troops!=null && i<troops.Count;i++)
		{
			req.army_info.army_desc.Add(troops[i]);
		}
		req.army_info.show_info = new ArmyShowInfo();
		// monsterID rides in show_info.param. from and to are dereferenced by the log line below,
		// so neither may be null.
		req.army_info.show_info.param = monsterID;	//monsterID 就是矿区ID 采集矿石需要用到
		req.army_info.show_info.id = id;
		req.army_info.show_info.from = from;
		req.army_info.show_info.target = to;
		req.army_info.show_info.type = type;
		req.army_info.hero_id = heroID;
		req.army_info.hero_army = heroTroopDex;
		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqArmyAction;
		cs.req_armyaction = req;
		DebugUtil.Log("Req army action " + from.k + ":" + from.x + ":" + from.y + " to " + to.k + ":" + to.x + ":" +to.y);
		return SocketWrapper.Instance.SendData(cs);
	}


	///////////////////////////////////////////////////////////////////// 军队回城
	public UInt32 reqCallBack(Int32 armyInstID) 
	{
		CmdReqBack req = new CmdReqBack();
		// The reply is not handled in onSeverMsg; army changes arrive through the
		// RspArmyInfoChange path.
		req.inst_id = armyInstID;
		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqBack;
		cs.req_back = req;
		DebugUtil.Log("Req army callback ");
		return SocketWrapper.Instance.SendData(cs);
	}


	///////////////////////////////////////////////////////////////////// map info handler
	public Dictionary<String,BattleMapInfoVO> mapInfoDic
	{
		// Live dictionary; each login response swaps in a new instance.
		get {return _mapInfoDic;}
	}

	/// <summary>
	/// Must run before updateMapInfo applies the reply, because it compares incoming cities with
	/// the stored ones. A node at a key with no stored city counts as appearing, whatever its id.
	/// At a key with a stored city, id 0 counts as disappearing and a differing position counts as
	/// appearing.
	/// </summary>
	private void checkisTeloprt(CmdRspMapInfo info)
	{
		int len = info.mapcitynode_list.Count;
		for (int i=0;i<len;i++)
		{
			string key = PositionUtil.positionToKey(info.mapcitynode_list[i].position);
			MapCityNode node = info.mapcitynode_list[i];
			if (!_mapInfoDic.ContainsKey(key) || (_mapInfoDic[key].cityInfo == null))
			{
				telportData.appear.Add(node);
			}
			else if(_mapInfoDic.ContainsKey(key) && _mapInfoDic[key].cityInfo != null)
			{
				if(node.id == 0)
				{
					telportData.disappear.Add(node);
				}
				else if(!PositionUtil.isPositionTheSame(_mapInfoDic[key].cityInfo.position,node.position))
				{
					telportData.appear.Add(node);
				}
			}
		}
	}
	//更新地图数据
	private void updateMapInfo(CmdRspMapInfo info)
	{
		// Teleports are detected only when client_push is 0. Kinds are applied in the order
		// cities, sources, camps, miracle, monsters. Because the setters clear the other slots, a
		// later kind at the same key replaces an earlier one, and changeKey may then contain that
		// key more than once.
		List<string> changeKey = new List<string>();
		string key = string.Empty;
		telportData = new TelportData();
		if (info.client_push == 0)
		{

			checkisTeloprt(info);
				
		}
		

		//更新城池
		int len = info.mapcitynode_list.Count;
		for (int i=0;i<len;i++){
			key = PositionUtil.positionToKey(info.mapcitynode_list[i].position);
			
			if (!_mapInfoDic.ContainsKey(key))
			{
				// Tiles are created on demand and are never removed here; a cleared tile stays in
				// the dictionary with all slots null.
				_mapInfoDic[key] = new BattleMapInfoVO();
			}
			if (info.mapcitynode_list[i].id!=0)
			{
				_mapInfoDic[key].cityInfo = info.mapcitynode_list[i];
			}
			else
			{
				_mapInfoDic[key].cityInfo = null;
			}
			changeKey.Add(key);

			// Moves the player's stored position when their own city shows up somewhere else.
			if (info.mapcitynode_list[i].id == LoginService.Instance.userID && !PositionUtil.isPositionTheSame(LoginService.Instance.userPosition,info.mapcitynode_list[i].position))
			{
				updateUserTile(info.mapcitynode_list[i].position);
			}
		}

		//更新资源田
		len = info.mapsoucenode_list.Count;
		for (int i=0;i<len;i++){
			key = PositionUtil.positionToKey(info.mapsoucenode_list[i].position);

			//经过同步后  from_monster_id 字段一直没有变化 先由前端hack一次 为了解决问题先用着
			if (_mapInfoDic.ContainsKey (key) && _mapInfoDic [key].monsterNode != null) {
				info.mapsoucenode_list [i].from_monster_id = _mapInfoDic [key].monsterNode.res_id;
			}

			if (!_mapInfoDic.ContainsKey(key))
			{
				_mapInfoDic[key] = new BattleMapInfoVO();
			}
			// A source with leftnum 0 empties the slot.
			if (info.mapsoucenode_list[i].leftnum!=0)
			{
				_mapInfoDic[key].sourceInfo = info.mapsoucenode_list[i];
			}
			else
			{
				_mapInfoDic[key].sourceInfo = null;
			}

			changeKey.Add(key);
		}

		//更新陷阱
		len = info.mapcampnode_list.Count;
		for (int i=0;i<len;i++){
			key = PositionUtil.positionToKey(info.mapcampnode_list[i].position);
		    
		    if (!_mapInfoDic.ContainsKey(key))
		    {
		    	_mapInfoDic[key] = new BattleMapInfoVO();
		    }
		    if (info.mapcampnode_list[i].id!=0)
		    {
		    	_mapInfoDic[key].campInfo = info.mapcampnode_list[i];
		    }
		    else
		    {
		    	_mapInfoDic[key].campInfo = null;
		    }

		    changeKey.Add(key);
		}

		//更新圣迹
		if (info.mapcenternode !=null){
			key = PositionUtil.positionToKey(info.mapcenternode.position);

			if (!_mapInfoDic.ContainsKey(key))
			{
				_mapInfoDic[key] = new BattleMapInfoVO();
			}
			// The miracle node is stored without any id check, so it cannot be cleared by this
			// reply.
			_mapInfoDic[key].miracleNode = info.mapcenternode;

			changeKey.Add(key);
		}

		//更新怪物资源
		len = info.mapmonsternode_list.Count;
		for (int i=0;i<len;i++){
			key = PositionUtil.positionToKey(info.mapmonsternode_list[i].position);
			
			if (!_mapInfoDic.ContainsKey(key))
			{
				_mapInfoDic[key] = new BattleMapInfoVO();
			}
			if (info.mapmonsternode_list[i].res_id!=0)
			{
				_mapInfoDic[key].monsterNode = info.mapmonsternode_list[i];
			}
			else
			{
				_mapInfoDic[key].monsterNode = null;
			}

			changeKey.Add(key);
		}
		// The event payload is the list of touched keys.
		if (changeKey.Count>0){
			dispatchEvent(ON_MAP_INFO_CHANGE,changeKey);
		}
		if (telportData.appear.Count != 0 || telportData.disappear.Count !=0)
		{
			dispatchEvent(ON_TELPORT_HAPPEN,telportData);
		}
		// Reset so the dispatched instance is not reused by the next reply.
		telportData = new TelportData();
	}

	///////////////////////////////////////////////////////////////////// 会收到的类型  城池、建筑、矿石、陷阱、圣迹、怪物、空位置
	public UInt32 reqMapInfo(List<ZoneVO> list)
	{
		// Each zone becomes one AreaPosition; an empty list still sends a request.
		CmdReqMapInfo req = new CmdReqMapInfo();
		int len = list.Count;
		for (int i=0;i<len;i++){
			AreaPosition areaPos = new AreaPosition();
			areaPos.areaid = list[i].zoneID;
			areaPos.k = list[i].k;
			req.begin.Add(areaPos);
		}


		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqGetMapInfo;
		cs.req_mapinfo = req;
		return SocketWrapper.Instance.SendData(cs);
	}

	///////////////////////////////////////////////////////////////////// 根据坐标获取中心点  可能为null
	public BattleMapInfoVO getBattleMapInfo(Int32 k , Int32 x, Int32 y)
	{
		// Returns null for tiles that have never been loaded.
		string key = PositionUtil.positionToKey(k,x,y);
		if (_mapInfoDic.ContainsKey(key))
		{
			return _mapInfoDic[key];
		}
		return null;
	}
	
	public BattleMapInfoVO getBattleMapInfo(Position p)
	{
		// p must be non-null; same lookup rule as the coordinate overload.
		string key = PositionUtil.positionToKey(p.k,p.x,p.y);
		if (_mapInfoDic.ContainsKey(key))
		{
			return _mapInfoDic[key];
		}
		return null;
	}

	public BattleMapInfoVO getBattleMapInfo(string key)
	{
		if (_mapInfoDic.ContainsKey(key))
		{
			return _mapInfoDic[key];
		}
		return null;
	}

	///////////////////////////////////////////////////////////////////// 通过军队实例ID获取出征军队
	public OutArmySourceInfo getOutArmySourceByArmyInst(Int32 instID)
	{
		// Returns null when no source army has that inst_id.
		return LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Find(p => p.army_info.show_info.inst_id == instID);
	}

	/////////////////////////////////////////////////////////////////////////////////////////城池转移
	public UInt32 reqMoveCity(Position start , Position end, Int32 itemID)
	{
		// The result is applied in the RspMove case.
		CmdReqMove req = new CmdReqMove();
		req.from_position = start;
		req.target_position = end;
		req.item_id = itemID;
		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqMove;
		cs.req_move = req;
		return SocketWrapper.Instance.SendData(cs);
	}

	/////////////////////////////////////////////////////////////////////////////////////////同步世界地图
	public void reqWorldMapInfo()
	{
		// revert carries the player's current kingdom. The SendData result is discarded, unlike
		// most other requests.
		CmdReqBigMap req = new CmdReqBigMap();
		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqBigMap;
		cs.req_bigmap = req;
		cs.req_bigmap.revert = LoginService.Instance.userPosition.k;
		DebugUtil.Log("req world map");
		SocketWrapper.Instance.SendData(cs);
	}

	/////////////////////////////////////////////////////////////////////////////////////////援军
	public void reqSendReinforce(List<ArmyDesc> armyList, int targetID, Position targetPos)
	{
		// armyList must be non-null because ForEach is called on it.
		CmdReqUnionArmyHelp req = new CmdReqUnionArmyHelp();
		req.behelp_user = targetID;
		req.target_pos = targetPos;

		armyList.ForEach(p =>
		{
			req.army_list.Add(p);
		});

		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqUnionArmyHelp;
		cs.req_union_army_help = req;
		DebugUtil.Log("send reinforce");
		SocketWrapper.Instance.SendData(cs);

	}

	/////////////////////////////////////////////////////////////////////////////////////////使用核弹
	public UInt32 reqUseNuke(Position p , Int32 targetUser)
	{
		// The request travels in ext_info; success removes the nuke in the RspNuclearAlunch case.
		CmdReqNuclearAlunch req = new CmdReqNuclearAlunch();
		req.targe_user = targetUser;
		req.target = p;
		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqNuclearAlunch;
		cs.ext_info = new CsExtInfo();
		cs.ext_info.req_nuclearAlunch = req;
		DebugUtil.Log("lanugh nuke");
		return SocketWrapper.Instance.SendData(cs);
	}

	////////////////////////////////////////////////////////////////////////////////////////发射导弹
	public UInt32 reqLanuchMissile(List<ArmyDesc> troops , Int32 id , Position from , Position to)
	{
		// A missile is sent as an army action with no hero (hero id and troop index 0).
		return reqArmyAction(troops, id, from, to, (int)ArmyInfoType.missile,0,0);
	}

	////////////////////////////////////////////////////////////////////////////////////////发送侦查部队
	public UInt32 reqSpy(Position to)
	{
		// Sends an empty troop list from the player's own id and position.
		return reqArmyAction(new List<ArmyDesc>(), LoginService.Instance.userID, LoginService.Instance.userPosition, to, (int)ArmyInfoType.spy,0,0);
	}

	////////////////////////////////////////////////////////////////////////////////////////从联盟界面召回援军后返回
	public void onSendAllHelpArmyBack()
	{
		// Lets the alliance screen raise the same event that server-side help-army changes raise.
		dispatchEvent(ON_ALLIANCE_HELP_ARMY_CHANGE);
	}

	////////////////////////////////////////////////////////////////////////////////////////请求航母信息
	public System.UInt32 reqKings()
	{
		// Its reply fills kings and sets gotKings in the RspKing case.
		CsInfo cs = new CsInfo();
		cs.cmd = CmdID.ReqKing;
		cs.ext_info1 = new CsExtInfo1();
		cs.ext_info1.req_king = new CmdReqKing();
		return SocketWrapper.Instance.SendData(cs);
	}

	////////////////////////////////////////////////////////////////////////////////////////是否已经是航母
	public Boolean getIsKing(int userID)
	{
		// uin 0 never matches. Before any RspKing arrives, the list is empty, so this returns
		// false.
		if (kings.Find(p => p.uin!=0 && p.uin == userID) == null)
		{
			return false;
		}
		return true;
	}


	////////////////////////////////////////////////////////////////////////////////////////请求国家简称
	public System.UInt32 reqUnionNick(List<int> arr)
	{
		// arr must be non-null. The reply fills unionNickDic.
		CmdReqGetUnionNick req = new CmdReqGetUnionNick();
		
		arr.ForEach(p =>
		{
			req.union_id.Add(p);
		});
		
		CsInfo cs = new CsInfo();
		cs.ext_info1 = new CsExtInfo1();
		cs.ext_info1.req_get_union_nick = req;
		cs.cmd = CmdID.ReqGetUnionNick;
		return SocketWrapper.Instance.SendData(cs);
	}
}

/// <summary>
/// Cities found to appear or disappear during one map update; this is the payload of
/// ON_TELPORT_HAPPEN.
/// </summary>
public class TelportData
{
	public List<MapCityNode> appear = new List<MapCityNode>();
	public List<MapCityNode> disappear = new List<MapCityNode>();
}

/// <summary>
/// One attack animation, keyed by armyIndex in atkList.
/// </summary>
public class AtkAniData
{
    public Int32 aniParam;
    public string  armyIndex;
    public Position startPos;
    public Position endPos;
    public Int32 uin;
    public Int32 beginTime;
    public String name;

	public bool isAtkEnd
	{
		get
		{
			// True once at least 5 server time units have passed since beginTime. For example,
			// beginTime 995 and serverTime 1000 gives true.
			return LoginService.Instance.serverTime - beginTime >= 5;
		}
	}
}
