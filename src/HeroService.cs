/*
 * Keeps the logged-in player's hero state, held inside LoginService's login data, in step with the
 * server and broadcasts changes as string events. The req methods each build a CsInfo with one
 * command and its payload and return whatever SocketWrapper.SendData returns. Replies come back
 * through onSeverMsg, which is subscribed in OnInitialize and unsubscribed in OnDispose. On a zero
 * result, onSeverMsg either dispatches an event carrying the payload or hands it to an update
 * method that writes into home_user_data and then dispatches. Displayed energy is derived rather
 * than stored: eng holds the baseline, and calCurrentEnergy adds regeneration since the last
 * charge time.
 */
using System.Collections.Generic;
using data;
using UnityEngine;

public class HeroService : TInstanceWithEventDispatcher<HeroService>
{
	//英雄HP/SP变化，包括自动恢复，全局变化信息
	public const string HERO_CHANGE_INFO_UPDATE = "HERO_CHANGE_INFO_UPDATE";
	//英雄变化, 包括属性变化，装备变化，英雄切换状态
	public const string HERO_INFO_UPDATE = "HERO_INFO_UPDATE";
	//英雄数量变化，主要是影响金钱消耗
	public const string HERO_COUNT_UPDATE = "HERO_COUNT_UPDATE";
	//英雄升级消息
	public const string HERO_LEVEL_UP = "HERO_LEVEL_UP";
	//创建英雄成功
	public const string CREAT_HERO_SUCCESS = "CREAT_HERO_SUCCESS";
	//英雄重生
	public const string HERO_REBORN = "HERO_REBORN";
	

	
	/// <summary>
	/// Both outcomes of a RspHeroInfo reply; the success event carries the CmdRspHeroInfo whether
	/// it describes this player or another user, so a listener that cares needs to check its user
	/// field.
	/// </summary>
	public const string RSP_CMD_RSP_HERO_INFO_SUCCESS = "RSP_CMD_RSP_HERO_INFO_SUCCESS";
	public const string RSP_CMD_RSP_HERO_INFO_FAIL = "RSP_CMD_RSP_HERO_INFO_FAIL";
	public const string RSP_RANK_INFO = "RSP_RANK_INFO";
	
	
	//玩家留言返回
	public const string RSP_GET_COMMENT_SUCCESS = "RSP_GET_COMMENT_SUCCESS";
	public const string RSP_GET_COMMENT_FAIL = "RSP_GET_COMMENT_FAIL";
	
	//删除留言
	public const string RSP_DELETE_COMMENT = "RSP_DEL_COMMENT";
	
	//发送他人留言
	public const string RSP_SEND_COMMENT_SUCCESS = "RSP_SEND_COMMENT_SUCCESS";
	public const string RSP_SEND_COMMENT_FAIL = "RSP_SEND_COMMENT_FAIL";
	
	
	/// <summary>
	/// Dispatched by onSeverMsg for RspGetReplyComment; the success event carries
	/// rsp_get_reply_comment.
	/// </summary>
	public const string RSP_GET_REPLY_COMMENT_SUCCESS = "RSP_GET_REPLY_COMMENT_SUCCESS";
	public const string RSP_GET_REPLY_COMMENT_FAIL = "RSP_GET_REPLY_COMMENT_FAIL";
	
	
	//英雄更名结果
	public const string RSP_CHANGE_HERO_NAME = "RSP_CHANGE_HERO_NAME";
	
	
	
	//更新限时装备时间
	public const string UPDATE_TIME_LIMIT_EQUIPMENT = "UPDATE_TIME_LIMIT_EQUIPMENT";
	
	
	//玩家个人聊天记录
	public const string CHANGE_PLAYER_NOTICE = "CHANGE_PLAYER_NOTICE";
	
	
	//客户端表面体力值的计算，实际体力值的计算服务器已经做完，但是客户端需要表面体力值和服务器的计算一致。于是有该参数，该参数会和服务器对英雄体力的计算一致
	public int eng;
	
	public HeroService():base()
	{
		
	}
	
	/// <summary>
	/// Subscribing here is what lets server replies reach this service. eng is seeded from the
	/// login hero energy only when login data and a hero_info already exist; otherwise it keeps its
	/// current value until a login reply, RspHeroEnergyChange or a hero update sets it.
	/// </summary>
	override protected void OnInitialize()
	{
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;	
		m_bIsInit = true;
		
		if(LoginService.hasInstance && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.hero_info != null)
		{
			eng = LoginService.Instance.loginInfo.home_user_data.hero_info.energy;
		}
	}
	
	/// <summary>
	/// Unsubscribes before base disposal so a disposed instance no longer handles socket messages.
	/// </summary>
	override protected void OnDispose()
	{
		SocketWrapper.Instance.OnSeverMsg -= onSeverMsg;
		base.OnDispose();
	}
	
	/// <summary>
	/// The outcome arrives as RspHeroReborn and is applied by heroReborn.
	/// </summary>
	public uint reqRebornHero(int cash)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqHeroReborn;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_hero_reborn = new CmdReqHeroReborn();
		info.ext_info.req_hero_reborn.cash = cash;
		return SocketWrapper.Instance.SendData(info);
	}
	
	/// <summary>
	/// A successful RspHeroBuy reply is applied by creatHeroSuccess.
	/// </summary>
	public uint reqBuyHero(int hero_id,string n)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqHeroBuy;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_hero_buy = new CmdReqHeroBuy();
		info.ext_info.req_hero_buy.hero_id = hero_id;
		info.ext_info.req_hero_buy.hero_name = n;
		return SocketWrapper.Instance.SendData(info);
	}
	
	/// <summary>
	/// Works for any user; onSeverMsg applies the reply to local state only when it is for the
	/// logged-in user, and otherwise just forwards it as RSP_CMD_RSP_HERO_INFO_SUCCESS.
	/// </summary>
	public uint reqHeroPropertyOrPlayerDetails(int userId)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqHeroInfo;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_hero_info = new CmdReqHeroInfo();
		info.ext_info.req_hero_info.user = userId;
		return SocketWrapper.Instance.SendData(info);
	}
	
	public uint reqPlayerRankInfo(int userId,int serverID)
	{
		return 0;
	}
	
	/// <summary>
	/// Unlike reqGetPlayerComments, this fills from_uin with the logged-in user and uses ext_info1.
	/// The index list is cleared and refilled in the order of list, so an empty list sends no
	/// indexes.
	/// </summary>
	public uint reqGetReplyComments(int toId,List<int> list)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqGetReplyComment;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_get_reply_comment = new CmdReqGetReplyComment();
		info.ext_info1.req_get_reply_comment.uin = toId;
		info.ext_info1.req_get_reply_comment.from_uin = LoginService.Instance.userID;
		info.ext_info1.req_get_reply_comment.index.Clear();
		foreach(int i in list)
		{
			info.ext_info1.req_get_reply_comment.index.Add(i);
		}
		return SocketWrapper.Instance.SendData(info);
	}
	
	/// <summary>
	/// Requests comments on user id's board for the given indexes, copied in order; the reply is
	/// dispatched as RSP_GET_COMMENT_SUCCESS or RSP_GET_COMMENT_FAIL.
	/// </summary>
	public uint reqGetPlayerComments(int id,List<int> list)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqGetUserComment;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_get_user_comment = new CmdReqGetUserComment();
		info.ext_info.req_get_user_comment.uin = id;
		info.ext_info.req_get_user_comment.index.Clear();
		foreach(int i in list)
		{
			info.ext_info.req_get_user_comment.index.Add(i);
		}
		return SocketWrapper.Instance.SendData(info);
	}
	
	/// <summary>
	/// commentInstID goes into the index field; a successful reply dispatches RSP_DELETE_COMMENT
	/// with the index the server returns.
	/// </summary>
	public uint reqDeletePlayerComments(int toID,int fromID,int commentInstID)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqDelUserComment;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_del_user_comment = new CmdReqDelUserComment();
		info.ext_info.req_del_user_comment.index = commentInstID;
		info.ext_info.req_del_user_comment.to_uin = toID;
		info.ext_info.req_del_user_comment.from_uin = fromID;
		
		return SocketWrapper.Instance.SendData(info);
	}
	
	/// <summary>
	/// On success onSeverMsg raises the local unread count when the comment's to_uin is the
	/// logged-in user.
	/// </summary>
	public uint reqSendPlayerComments(int toID,int fromID ,string desc)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqSendUserComment;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_send_user_comment = new CmdReqSendUserComment();
		info.ext_info.req_send_user_comment.to_uin = toID;
		info.ext_info.req_send_user_comment.from_uin = fromID;
		info.ext_info.req_send_user_comment.content = desc;
		
		return SocketWrapper.Instance.SendData(info);
	}
	
	
	/// <summary>
	/// The result arrives as RspNoticeHeroNameChange and is applied by updateHeroNameChange.
	/// </summary>
	public uint reqChangeHeroName(int userID,string nName)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqChangeHeroName;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_charge_hero_name = new CmdReqChangeHeroName();
		info.ext_info.req_charge_hero_name.user = userID;
		info.ext_info.req_charge_hero_name.new_name = nName;
		
		return SocketWrapper.Instance.SendData(info);
	}
	
	
	/// <summary>
	/// Always targets the logged-in user's own notice; the stored notice is replaced only when the
	/// reply succeeds, after which CHANGE_PLAYER_NOTICE fires.
	/// </summary>
	public uint reqChangePlayerNotice(string str)
	{
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqChangeUserNotice;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_change_user_notice = new CmdReqChangeUserNotice();
		info.ext_info1.req_change_user_notice.uin = LoginService.Instance.userID;
		info.ext_info1.req_change_user_notice.notice= str;
		
		return SocketWrapper.Instance.SendData(info);
	}
	
	
	//code 1001
	public void updateHeroChangeInfo(HeroChangeInfo chInfo)
	{
		// A null change info leaves all state, eng included, untouched and dispatches nothing.
		if(chInfo == null)
		{
			return;
		}
		// Stored first because calCurrentEnergy below reads hero_change_info from the login data
		// rather than from chInfo.
		LoginService.Instance.loginInfo.home_user_data.hero_change_info = chInfo;
		LoginService.Instance.loginInfo.home_user_data.hero_info.charge_energy_time = chInfo.energy_charge_time;
		
		//根据服务器的提供的强度，及时更新玩家的所有强度，客户端要获取强度两个接口，一箭玩家的强度变化，二是强度的实时变化，先更新强度再推送，否则游戏edit界面的鱼果会刷新预先的强度值，通知更新到游戏外边，
		if(LoginService.Instance.loginInfo.home_user_data.city_count.hero_score < chInfo.hero_power)
		{
			// The total city score is rebased onto the new hero power: city_score 500 with
			// hero_score 100 and hero_power 150 becomes 550 with hero_score 150. A lower
			// hero_power leaves both unchanged.
			LoginService.Instance.loginInfo.home_user_data.city_count.city_score -= LoginService.Instance.loginInfo.home_user_data.city_count.hero_score;
			LoginService.Instance.loginInfo.home_user_data.city_count.city_score += chInfo.hero_power;
			LoginService.Instance.loginInfo.home_user_data.city_count.hero_score = chInfo.hero_power;
		}
		// The reported energy becomes the new baseline for regeneration counted from
		// energy_charge_time.
		eng = chInfo.hero_energy;
		calCurrentEnergy();
		DispatchEvent(HERO_CHANGE_INFO_UPDATE);
	}
	
	
	//不受时间影响，所有地方直接调用此函数
	public void calCurrentEnergy()
	{
		// Does nothing until login data and both hero records exist. Energy is rebuilt from the
		// baseline each time rather than accumulated, so repeated calls with the same serverTime
		// give the same value.
		if(LoginService.hasInstance && LoginService.Instance.loginInfo != null)
		{
			LoginService service = LoginService.Instance;
			DBHeroInfo heroInfo = service.loginInfo.home_user_data.hero_info;
			HeroChangeInfo chInfo = service.loginInfo.home_user_data.hero_change_info;
			if(heroInfo != null && chInfo != null)
			{
				// Seconds since the last charge; a charge time ahead of the server clock counts as
				// zero instead of lowering energy.
				int delta = service.serverTime - (int)chInfo.energy_charge_time;
				if(delta < 0)
				{
					delta = 0;
				}
				// When stored energy is already at or above the maximum it is left as it is, so a
				// value over the cap from the server is kept.
				if(chInfo.hero_energy < chInfo.hero_energy_max)
				{
					// hero_energy_recover is per hour. Example: eng 10, recover 60, delta 1800
					// gives 10 + 1800 × 60/3600 = 40, truncated toward zero by the cast, then
					// capped at hero_energy_max.
					float energy_per_second = chInfo.hero_energy_recover / 3600f;
					service.loginInfo.home_user_data.hero_change_info.hero_energy = (int)(eng + delta*energy_per_second);
					if(service.loginInfo.home_user_data.hero_change_info.hero_energy > chInfo.hero_energy_max)
					{
						service.loginInfo.home_user_data.hero_change_info.hero_energy = chInfo.hero_energy_max;
					}
				}
				// hero_info.energy mirrors the derived value so code reading either record sees
				// the same energy.
				service.loginInfo.home_user_data.hero_info.energy = service.loginInfo.home_user_data.hero_change_info.hero_energy;
			}
		}
	}
	
	//code 1011
	public void updateHeroInfo(DBHeroInfo data)
	{

		// Same score rebasing as updateHeroChangeInfo, taken from the full hero record.
		if(LoginService.Instance.loginInfo.home_user_data.city_count.hero_score < data.hero_power)
		{
			LoginService.Instance.loginInfo.home_user_data.city_count.city_score -= LoginService.Instance.loginInfo.home_user_data.city_count.hero_score;
			LoginService.Instance.loginInfo.home_user_data.city_count.city_score += data.hero_power;
			LoginService.Instance.loginInfo.home_user_data.city_count.hero_score = data.hero_power;
		}
		bool is_upgrade = false;
		// Compared against the record still in place, before it is replaced below; with no
		// previous hero_info there is no level-up event.
		if(LoginService.Instance.loginInfo.home_user_data.hero_info != null && data.hero_level > LoginService.Instance.loginInfo.home_user_data.hero_info.hero_level)
		{
			is_upgrade = true;
		}
		
		// Written before hero_info is swapped so hero_change_info agrees with the new record; this
		// needs hero_change_info to exist already.
		LoginService.Instance.loginInfo.home_user_data.hero_change_info.energy_charge_time = data.charge_energy_time;
		LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy = data.energy;
		LoginService.Instance.loginInfo.home_user_data.hero_info = data;
		//修复了服务端返回037协议人体的装备数组被抹掉的bug
		List<DBHeroEquipItem> equipListCopy = new List<DBHeroEquipItem>();
		// hero_info now refers to data itself, so its equip list is the one cleared below. The
		// items are rebuilt into new objects first, carrying only art_tab, equit_time and pos;
		// otherwise the clear would leave nothing to re-add.
		foreach(DBHeroEquipItem item in data.equip_list_)
		{
			DBHeroEquipItem newItem = new DBHeroEquipItem();
			newItem.art_tab = item.art_tab;
			newItem.equit_time = item.equit_time;
			newItem.pos = item.pos;
			equipListCopy.Add(newItem);
		}
		LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Clear();
		if(equipListCopy.Count > 0)
		{
			foreach(DBHeroEquipItem item in equipListCopy)
			{
				LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Add(item);
			}
		}
		
		
		
		// The new record's energy becomes the regeneration baseline, and calCurrentEnergy then
		// overwrites data.energy with the derived value.
		eng = data.energy;
		calCurrentEnergy();
		DispatchEvent(HERO_INFO_UPDATE);
		// HERO_LEVEL_UP always follows HERO_INFO_UPDATE, so listeners to both see the new record
		// first.
		if(is_upgrade)
			DispatchEvent(HERO_LEVEL_UP);
	}
	
	public bool hasHero
	{
		get{
			// A hero_id of 0 counts the same as having no hero record.
			return LoginService.Instance.loginInfo.home_user_data.hero_info != null && LoginService.Instance.loginInfo.home_user_data.hero_info.hero_id != 0;
		}
	}
	
	public bool hasEnbaleHero
	{
		get{
			// Only status 0 counts as usable; any other status, not just 1 or 2, makes this false.
			return hasHero && heroInfo.status == 0;
		}
	}
	
	public bool isKilledOrSlaved
	{
		get{
			// True with no hero or for status 1 or 2; other non-zero statuses give false here even
			// though hasEnbaleHero is also false for them.
			if(!hasHero)
				return true;
			if(heroInfo.status == 1 || heroInfo.status == 2)
				return true;
			return false;
		}
	}
	
	public void reduceFightSkillPoints()
	{
		DBHeroInfo heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
		// Increments fight_use_skill locally; nothing is sent and no event is dispatched.
		heroInfo.fight_use_skill += 1;
	}
	
	public void reduceWorkSkillPoints()
	{
		DBHeroInfo heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
		// Same as the fight variant, for work_use_skill.
		heroInfo.work_use_skill += 1;
	}
	
	public void resetSkillPoints(int type)
	{
		DBHeroInfo heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
		// type 1 clears fight points and 2 clears work points; any other value clears neither but
		// still runs the update below.
		if(type == 1)
		{
			heroInfo.fight_use_skill = 0;
		}
		if(type == 2)
		{
			heroInfo.work_use_skill = 0;
		}
		// This feeds the current hero_info back through updateHeroInfo so that listeners get
		// HERO_INFO_UPDATE. Energy is recalculated from hero_info.energy, which is first set back
		// to the baseline eng.
		heroInfo.energy = eng;
		updateHeroInfo(heroInfo);
	}
	

	
	public DBHeroInfo heroInfo
	{
		get{
			return LoginService.Instance.loginInfo.home_user_data.hero_info;
		}
	}
	
	//code 1014, update hero count
	public void updateHeroCount(DBHeroCount data)
	{
		// Replaces the stored count record as received, without merging.
		LoginService.Instance.loginInfo.home_user_data.hero_count = data;
		DispatchEvent(HERO_COUNT_UPDATE);
	}
	
	//code 1015, 穿脱装备
	public void updateEquipmentOnBody(EquipmentAdvancedVO data,CmdRspEquit crEquit,int equipPos)
	{
		// The first non-null equipped item whose pos equals equipPos decides whether this is a
		// fresh equip, a removal or a swap.
		DBHeroEquipItem slotItem = null;
		if(LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_ != null && LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Count > 0)
		{
			foreach(DBHeroEquipItem item in LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_)
			{
				if(item != null && item.pos == equipPos)
				{
					slotItem = item;
					break;
				}
			}
		}
		
		// Empty slot: the requested item is marked equipped and the server's equit_info is added
		// to the list.
		if(slotItem == null)
		{
			EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOByTabID(data.pArticleInfo.art_tab).isEquiped = true;
			LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Add(crEquit.equit_info);
		}
		else
		{
			// The slot's current item always leaves the list; if it shares art_tab with the
			// requested item the call is an unequip, otherwise the requested item takes the slot.
			LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Remove(slotItem);
			if(EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOByTabID(slotItem.art_tab).pArticleInfo.art_tab == data.pArticleInfo.art_tab)//换下来的装备等于换上去的装备（指两者的tab相等）
				EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOByTabID(slotItem.art_tab).isEquiped = false;
			else
			{
				EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOByTabID(data.pArticleInfo.art_tab).isEquiped = true;
				LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Add(crEquit.equit_info);
			}
		}
		
		
		// The server's resource figures are applied whichever branch ran; no event is dispatched
		// here.
		updateSourceBuffWithEquipment(crEquit.source_change_info);
	}
	
	//创建英雄成功
	public void creatHeroSuccess(CmdRspHeroBuy rspHeroBuy)
	{
		// Order matters: updateHeroInfo sets eng from hero_info.energy, then updateHeroChangeInfo,
		// when the change info is present, replaces it with hero_change_info.hero_energy. Each
		// call dispatches its own event before CREAT_HERO_SUCCESS.
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroInfo(rspHeroBuy.hero_info);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroCount(rspHeroBuy.hero_count);	
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo(rspHeroBuy.hero_change_info);
		DispatchEvent(CREAT_HERO_SUCCESS);
	}
	
	//英雄重生
	public void heroReborn(CmdRspHeroReborn cmdinfo)
	{
		// Same sequence as creatHeroSuccess plus the cash update; HERO_REBORN carries the whole
		// reply.
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroInfo(cmdinfo.hero_info);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroCount(cmdinfo.hero_count);	
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo(cmdinfo.hero_change_info);
		LoginService.Instance.updateCash(cmdinfo.cash);
		DispatchEvent(HERO_REBORN,cmdinfo);
	}
	
	//获取RSP_HERO_INFO
	public void getRspHeroInfoSuccess(CmdRspHeroInfo cmdinfo)
	{
		// Reached only for the logged-in user's own hero info; the same update sequence runs, then
		// the success event carries the reply.
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroInfo(cmdinfo.hero_info);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroCount(cmdinfo.hero_count);	
		TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo(cmdinfo.hero_change_info);
		
		DispatchEvent(RSP_CMD_RSP_HERO_INFO_SUCCESS,cmdinfo);
	}
	
	//英雄状态改变，不是手动自由改变
	public void heroStatusChange(CmdRspHeroStatusChange changeData)
	{
		// Copies the server's status, prison fields and status timing onto the hero record; no
		// event is dispatched, so hasEnbaleHero and isKilledOrSlaved show it on their next read.
		LoginService.Instance.loginInfo.home_user_data.hero_info.status = changeData.status;
		LoginService.Instance.loginInfo.home_user_data.hero_info.prision_pos = changeData.prision_pos;
		LoginService.Instance.loginInfo.home_user_data.hero_info.prison_user = changeData.prison_user;
		LoginService.Instance.loginInfo.home_user_data.hero_info.status_last_time = changeData.status_last_time;
		LoginService.Instance.loginInfo.home_user_data.hero_info.status_time = changeData.status_time;
	}
	
	//英雄更名
	//英雄修改名字
	public void updateHeroNameChange(CmdRspNoticeHeroNameChange crnhnc)
	{
		// Cash and item counts are updated whichever hero was renamed.
		LoginService.Instance.updateCash(crnhnc.cash);
		TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(crnhnc.item_id,crnhnc.item_num);
		// A rename of another user's hero is written to the entry with that user in the prison
		// hero list instead of the own hero record.
		if(crnhnc.user == LoginService.Instance.userID)
		{
			LoginService.Instance.loginInfo.home_user_data.hero_info.hero_name = crnhnc.new_name;
		}
		else
		{
			LoginService.Instance.loginInfo.home_user_data.prision.hero_list_.Find((DBPrisonInfo p)=>{return p.user == crnhnc.user;}).hero_name = crnhnc.new_name;
		}
		
		DispatchEvent(RSP_CHANGE_HERO_NAME);

	}
	
	/// <summary>
	/// Overwrites the five resource recover rates, their speed percentages and upkeep in city_count
	/// with the server's values.
	/// </summary>
	public void updateSourceBuffWithEquipment(SourceChangeInfo scinfo)
	{
		LoginService.Instance.loginInfo.home_user_data.city_count.source1_recover = scinfo.source1_recover;
		LoginService.Instance.loginInfo.home_user_data.city_count.source2_recover = scinfo.source2_recover;
		LoginService.Instance.loginInfo.home_user_data.city_count.source3_recover = scinfo.source3_recover;
		LoginService.Instance.loginInfo.home_user_data.city_count.source4_recover = scinfo.source4_recover;
		LoginService.Instance.loginInfo.home_user_data.city_count.source5_recover = scinfo.source5_recover;
		LoginService.Instance.loginInfo.home_user_data.city_count.source1_speed_percent = scinfo.source1_speed_percent;
		LoginService.Instance.loginInfo.home_user_data.city_count.source2_speed_percent = scinfo.source2_speed_percent;
		LoginService.Instance.loginInfo.home_user_data.city_count.source3_speed_percent = scinfo.source3_speed_percent;
		LoginService.Instance.loginInfo.home_user_data.city_count.source4_speed_percent = scinfo.source4_speed_percent;
		LoginService.Instance.loginInfo.home_user_data.city_count.source5_speed_percent = scinfo.source5_speed_percent;
		LoginService.Instance.loginInfo.home_user_data.city_count.upkeep = scinfo.upkeep;
	}
	
	public void updateTimeLimitEquipment(List<ArticleInfo> list)
	{
		// For each expired article, the first equipped item and the first forge article with the
		// same art_tab are removed; one event is dispatched after the whole list.
		foreach(ArticleInfo ai in list)
		{
			LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Remove(LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Find((DBHeroEquipItem p)=>{return p.art_tab == ai.art_tab;}));
			LoginService.Instance.loginInfo.home_user_data.forge_info.article.Remove(LoginService.Instance.loginInfo.home_user_data.forge_info.article.Find((ArticleInfo p)=>{return p.art_tab == ai.art_tab;}));
		}
		DispatchEvent(UPDATE_TIME_LIMIT_EQUIPMENT);
	}
	
    private void onSeverMsg(CsInfo info)
    {
        // Branches act only on result 0, apart from the failure events that some comment and hero
        // info replies dispatch; commands not listed are ignored.
        switch (info.cmd)
		{
			case CmdID.RspDelUserComment :
				if(info.result == 0)
					DispatchEvent(RSP_DELETE_COMMENT,info.ext_info.rsp_del_user_comment.index);
				break;
			case CmdID.RspSendUserComment:
				if(info.result == 0)
				{
					DispatchEvent(RSP_SEND_COMMENT_SUCCESS,info.ext_info.rsp_send_user_comment);
					// Only a comment addressed to the logged-in user raises the unread count, and
					// only after listeners have handled the success event.
					if(info.ext_info.rsp_send_user_comment.to_uin == LoginService.Instance.userID)
					{
						LoginService.Instance.loginInfo.home_user_data.base_info.unread_speak_num +=1;
					}
				}
				else
				{
					DispatchEvent(RSP_SEND_COMMENT_FAIL);
				}
				
				break;
			case CmdID.RspGetUserComment:
				if(info.result == 0)
					DispatchEvent(RSP_GET_COMMENT_SUCCESS,info.ext_info.rsp_get_user_comment);
				else
					DispatchEvent(RSP_GET_COMMENT_FAIL);
				break;
			case CmdID.RspMonsterAwardInfo:
				if( info.result == 0)
				{
					// The award list is handed to a new HandleAwardListCommand; nothing is
					// dispatched from here.
					new HandleAwardListCommand().excute(info.ext_info1.rsp_monster_award_info.award_Info);
				}
				break;
			case CmdID.RspHeroReborn:
				if(info.result == 0)
				{
					heroReborn(info.ext_info.rsp_hero_reborn);
				}
				break;
			//抓捕到玩家第一个英雄,包括商贸买英雄，世界集市出售英雄
			case CmdID.RspHeroBuy:
				if(info.result == 0)
				{
					creatHeroSuccess(info.ext_info.rsp_hero_buy);
				}
				break;
			case CmdID.RspUserRankInfo://获取玩家排名信息返回
				//协议先不用了
				break;
			case CmdID.RspHeroInfo:
				if(info.result == 0)
				{
					// Another user's hero info is only forwarded, so local hero state is never
					// overwritten by it.
					if(info.ext_info.rsp_hero_info.user == LoginService.Instance.userID)
						getRspHeroInfoSuccess(info.ext_info.rsp_hero_info);
					else
						DispatchEvent(RSP_CMD_RSP_HERO_INFO_SUCCESS,info.ext_info.rsp_hero_info);
				}
				else
					DispatchEvent(RSP_CMD_RSP_HERO_INFO_FAIL);
				break;
			case CmdID.RspGetReplyComment:
				if(info.result == 0)
					DispatchEvent(RSP_GET_REPLY_COMMENT_SUCCESS,info.ext_info1.rsp_get_reply_comment);
				else
					DispatchEvent(RSP_GET_REPLY_COMMENT_FAIL);
				break;
			case CmdID.RspHeroEnergyChange://刷新英雄体力
				if(info.result == 0)
				{
					// The server energy and charge time become the new baseline, written to both
					// records, then recomputed; both hero events fire since both records changed.
					LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy = info.ext_info1.rsp_hero_energy_change.energy;
					LoginService.Instance.loginInfo.home_user_data.hero_change_info.energy_charge_time = info.ext_info1.rsp_hero_energy_change.charge_energy_time;
					LoginService.Instance.loginInfo.home_user_data.hero_info.charge_energy_time = info.ext_info1.rsp_hero_energy_change.charge_energy_time;
					eng = info.ext_info1.rsp_hero_energy_change.energy;
					calCurrentEnergy();
					DispatchEvent(HERO_CHANGE_INFO_UPDATE);
					DispatchEvent(HERO_INFO_UPDATE);
				}
				break;
			case CmdID.RspHeroStatusChange://英雄状态刷新，不包括手动刷新
				if(info.result == 0)
				{
					heroStatusChange(info.ext_info1.rsp_hero_status_change);
				}
				break;
			case CmdID.RspNewLogin:
			case CmdID.RspLogin:
				//两个login成功时，客户端表面体力值需要重置为玩家英雄体力值
				if(info.result == 0 && LoginService.Instance.loginInfo.home_user_data.hero_info != null)
					eng = LoginService.Instance.loginInfo.home_user_data.hero_info.energy;
				break;
			case CmdID.RspNoticeHeroNameChange:
				if(info.result == 0)
					updateHeroNameChange(info.ext_info.rsp_notice_hero_name_change);
				break;
			case CmdID.RspChangeUserNotice: //修改个性签名服务器返回
				if(info.result == 0)
				{
					// Stored only after a successful reply, then announced.
					LoginService.Instance.loginInfo.home_user_data.base_info.notice = info.ext_info1.rsp_change_user_notice.notice;
					DispatchEvent(CHANGE_PLAYER_NOTICE);
				}
				break;
			case CmdID.RspNoticeEquitTimeOut://限时装备时间到
				if(info.result == 0)
				{
					updateTimeLimitEquipment(info.ext_info1.rsp_notice_equit_timeout.article_list);
				}
				break;
		}
    }

}
