/*
 * Keeps the union's mass records in the login data current from server notices and answers queries
 * about them. A lazily created singleton subscribes to socket messages in its constructor, but
 * only when login info already exists. OnSeverMsg then replaces, appends or removes entries in
 * union_attack_list or union_defence_list and dispatches ON_MASS_UPDATE, plus
 * ON_MASS_ADD_OR_REMOVE when the list size may have changed. The query methods scan those same
 * lists to build progress entries or find a mass or army. The req methods wrap their arguments in
 * a CsInfo command and return what SocketWrapper.SendData returns.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class MassService : TEventDispatcher
{
	/// <summary>
	/// Dispatched for every notice with result 0, with the notice as its payload.
	/// </summary>
	public const string ON_MASS_UPDATE = "ON_MASS_UPDATE";
	/// <summary>
	/// Dispatched only when a notice appends a new mass or is a removal.
	/// </summary>
	public const string ON_MASS_ADD_OR_REMOVE = "ON_MASS_ADD_OR_REMOVE";
	
	private static MassService _instance;
	
	/// <summary>
	/// The subscription is made only here, so an instance created before login info exists never
	/// receives fight notices and its lists are not updated by OnSeverMsg.
	/// </summary>
	public MassService()
	{
		if(LoginService.hasInstance && LoginService.Instance.loginInfo != null)
		{
			SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(OnSeverMsg);
		}
	}
	
	public static MassService instance
	{
		get
		{
			if(_instance == null)
				_instance = new MassService();
			return _instance;
		}
	}
	
	/// <summary>
	/// Lets callers test for the singleton without creating it, and so without triggering the
	/// socket subscription.
	/// </summary>
	public static bool hasInstance()
	{
		return _instance == null ? false : true;
	}
	
	/// <summary>
	/// Matches on progress_info.param and searches attack masses before defence masses, returning
	/// the first hit. Defence masses are skipped when onlyUseAtkMass is set. Returns null without
	/// union data or for any progress type other than ArmyProgress.
	/// </summary>
	public UnionArmy getUnionArmyByProgressInfo(ProgressInfo progress, bool onlyUseAtkMass = false)
	{
		if(LoginService.Instance.loginInfo.union_data == null)
		{
			return null;
		}
		
		if(progress.type != ProgressType.ArmyProgress)
			return null;
		
		var atkMasses = LoginService.Instance.loginInfo.union_data.union_attack_list;
		for(var i=0; i<atkMasses.Count; i++){
			var ua = atkMasses[i].add_army.Find((UnionArmy p)=>{ return p.progress_info.param == progress.param;});
			if(ua != null)
				return ua;
		}
		
		if(!onlyUseAtkMass)
		{
			var defMasses = LoginService.Instance.loginInfo.union_data.union_defence_list;
			for(var i=0; i<defMasses.Count; i++){
				var ua = defMasses[i].add_army.Find((UnionArmy p)=>{ return p.progress_info.param == progress.param;});
				if(ua != null)
					return ua;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the first mass whose create_user equals the id, checking the attack list before the
	/// defence list, or null if none matches. union_data must be non-null.
	/// </summary>
	public UnionAttack getMassByCreater(int creater)
	{
		var atkMasses = LoginService.Instance.loginInfo.union_data.union_attack_list;
		for(var i=0; i<atkMasses.Count; i++){
			if(creater == atkMasses[i].create_user)
				return atkMasses[i];
		}
		
		var defMasses = LoginService.Instance.loginInfo.union_data.union_defence_list;
		for(var i=0; i<defMasses.Count; i++){
			if(creater == defMasses[i].create_user)
				return defMasses[i];
		}
		
		return null;
	}
	
	/// <summary>
	/// Builds MassCD progress entries from mass records and drops any with no time left. Total time
	/// comes from duration, begin from start_time and param from the creator id as text, so creator
	/// 42 gives param "42", which matches getMassByCreater(42).
	/// </summary>
	public List<ProgressInfo> getMassCDProgresses(bool onlyUseAttackMass=false, bool dontIncludeNotJoinedMass=false)
	{
		List<ProgressInfo> res = new List<ProgressInfo>();
		if(LoginService.Instance.loginInfo == null)
			return new List<ProgressInfo>();
		
		if (LoginService.Instance.loginInfo.union_data == null)
			return res;
		
		var atkMasses = LoginService.Instance.loginInfo.union_data.union_attack_list;
		
		atkMasses.ForEach((UnionAttack p)=>{
			// A main army whose begin is 0 is treated as not yet set off, so the mass is given a
			// countdown entry.
			if (p.main_army.progress_info.begin == 0)
			{
				// With this flag, an attack mass is skipped when the current user has no entry in
				// its add_army.
				if(dontIncludeNotJoinedMass)
				{
					var aMassArmy = p.add_army.Find((UnionArmy g)=>{ return g.uin == LoginService.Instance.userID;});
					if(aMassArmy == null)
						return;
				}
				var pInfo = new ProgressInfo();
				pInfo.totaltime = (uint)p.duration;
				pInfo.begin = p.start_time;
				pInfo.type = ProgressType.MassCD;
				pInfo.param = p.create_user.ToString();
				if(ProgressUpdateManager.getLeftTime(pInfo) > 0)
					res.Add(pInfo);
			}
		});
		
		if(onlyUseAttackMass)
			return res;
		
		// Defence masses ignore dontIncludeNotJoinedMass: every one with begin 0 and time left is
		// included.
		atkMasses = LoginService.Instance.loginInfo.union_data.union_defence_list;
		
		atkMasses.ForEach((UnionAttack p)=>{
			if (p.main_army.progress_info.begin == 0)
			{
				var pInfo = new ProgressInfo();
				pInfo.totaltime = (uint)p.duration;
				pInfo.begin = p.start_time;
				pInfo.type = ProgressType.MassCD;
				pInfo.param = p.create_user.ToString();
				if(ProgressUpdateManager.getLeftTime(pInfo) > 0)
					res.Add(pInfo);
			}
		});
		
		return res;
	}
	
	// Include all mass
	public List<ProgressInfo> getMassMarchProgresses(bool onlyUseAttackMass=false, bool dontIncludeNotJoinedMass=false)
	{
		List<ProgressInfo> res = new List<ProgressInfo>();
		if(LoginService.Instance.loginInfo.union_data == null)
		{
			return new List<ProgressInfo>();
		}
		
		var atkMasses = LoginService.Instance.loginInfo.union_data.union_attack_list;
		for(var i=0; i<atkMasses.Count; i++)
		{
			var mass = atkMasses[i];
			if (mass.main_army.progress_info.begin != 0)
			{
				// When filtering, a marching mass that the user neither created nor joined
				// contributes nothing.
				if(dontIncludeNotJoinedMass)
				{
					var aMassArmy = mass.add_army.Find((UnionArmy p)=>{ return p.uin == LoginService.Instance.userID;});
					if(aMassArmy == null && mass.create_user != LoginService.Instance.userID)
					{
						var invitePInfo = mass.add_army.Find((UnionArmy p)=>{ return p.uin == LoginService.Instance.userID;});
						if(invitePInfo != null && ProgressUpdateManager.getLeftTime(invitePInfo.progress_info) > 0)
							res.Add(invitePInfo.progress_info);
						continue;
					}
				}
				
				// Main army progress is added without a left-time check.
				res.Add(mass.main_army.progress_info);
			}
			else
			{
				var selfMassInfo = mass.add_army.Find((UnionArmy p)=>{ return p.uin == LoginService.Instance.userID;});
				if(selfMassInfo != null && ProgressUpdateManager.getLeftTime(selfMassInfo.progress_info) > 0)
					res.Add(selfMassInfo.progress_info);
			}
		}
		
		if(onlyUseAttackMass)
			return res;
		
		var defMasses = LoginService.Instance.loginInfo.union_data.union_defence_list;
		for(var i=0; i<defMasses.Count; i++)
		{
			var mass = defMasses[i];
			
			if (mass.main_army.progress_info.begin != 0)
			{
				var selfMassInfo = mass.add_army.Find((UnionArmy p)=>{ return p.uin == LoginService.Instance.userID;});
				if(selfMassInfo != null && ProgressUpdateManager.getLeftTime(selfMassInfo.progress_info) > 0)
					res.Add(selfMassInfo.progress_info);
			}
			else
			{
				var selfMassInfo = mass.add_army.Find((UnionArmy p)=>{ return p.uin == LoginService.Instance.userID;});
				if(selfMassInfo != null && ProgressUpdateManager.getLeftTime(selfMassInfo.progress_info) > 0)
					res.Add(selfMassInfo.progress_info);
			}
		}
		
		return res;
	}
	
	/// <summary>
	/// Each ArmyDesc is added to the request one at a time, and heroPos is sent as hero_flag.
	/// </summary>
	public uint reqStartMass(int targetUser, int heroID, List<ArmyDesc> army, int timeType, Position pos, int heroPos)
	{
		var re = new CmdReqUnionFightBegin();
		
		re.target_user = targetUser;
		army.ForEach((ArmyDesc p)=>{re.army_desc.Add(p);});
		re.time_type = timeType;
		
		re.pos = pos;
		re.hero_flag = (int)heroPos;
		
		var csinfo = new CsInfo();
		csinfo.cmd = CmdID.ReqUnionFightBegin;
		csinfo.req_union_fight_begin = re;
		
		return SocketWrapper.Instance.SendData(csinfo);
	}
	
	/// <summary>
	/// The mass to cancel is identified by its map position.
	/// </summary>
	public uint reqCancelMass(Position pos)
	{
		var req = new CmdReqUnionFightCancel();
		
		req.cancel_pos = pos;
		
		var cs = new CsInfo();
		cs.cmd = CmdID.ReqUnionFightCancel;
		cs.req_union_fight_cancel = req;
		
		DebugUtil.Log("Cancal mass "+pos.x+"_"+pos.y+"_"+pos.k);
		return SocketWrapper.Instance.SendData(cs);
	}
	
	public uint reqStartFight()
	{
		var re = new CmdReqUnionAttack();
		
		var csinfo = new CsInfo();
		csinfo.cmd = CmdID.ReqUnionAttack;
		csinfo.req_union_attack = re;
		
		return SocketWrapper.Instance.SendData(csinfo);
	}
	
	/// <summary>
	/// The mass is identified by its creator's user id.
	/// </summary>
	public uint reqAddFiled(int createUser)
	{
		var req = new CmdReqUnionFightPosAdd();
		
		req.union_attack_creat_user = createUser;
		
		var csinfo = new CsInfo();
		csinfo.cmd = CmdID.ReqUnionFightPosAdd;
		csinfo.req_union_fight_pos_add = req;
		
		return SocketWrapper.Instance.SendData(csinfo);
	}

	/// <summary>
	/// The request travels in ext_info rather than as a top-level field of CsInfo, and
	/// show_info.type is fixed at 6.
	/// </summary>
	public uint reqAddFiledAndSendTroop(List<ArmyDesc> troops, int id, Position from, Position to)
	{
		var req = new CmdReqUnlockFileAndSendTroop();
		
		req.army_info = new ArmyInfo();
		for(var i=0; i<troops.Count; i++)
			req.army_info.army_desc.Add(troops[i]);
		
		req.army_info.show_info = new ArmyShowInfo();
		req.army_info.show_info.id = id;
		req.army_info.show_info.from = from;
		req.army_info.show_info.target = to;
		req.army_info.show_info.type = 6;
		
		var csinfo = new CsInfo();
		csinfo.cmd = CmdID.ReqUnlockFileAndSendTroop;
		csinfo.ext_info = new CsExtInfo();
		csinfo.ext_info.req_unlock_file_and_sendTroop = req;
		
		return SocketWrapper.Instance.SendData(csinfo);
	}
	
	/// <summary>
	/// Speeds up another player's army, identified by its instance id and owner, using the given
	/// item; the request is carried in ext_info.
	/// </summary>
	public uint reqHelpMassSpeed(int armyInst, int armyOwner, int itemID)
	{
		var req = new CmdReqUnionArmySpeed();
		req.army_inst_id = armyInst;
		req.army_user = armyOwner;
		req.item_id = itemID;
		
		var csinfo = new CsInfo();
		csinfo.ext_info = new CsExtInfo();
		csinfo.cmd = CmdID.ReqUnionArmySpeed;
		csinfo.ext_info.req_union_army_speed = req;
		
		return SocketWrapper.Instance.SendData(csinfo);
	}
	
	/// <summary>
	/// Handles only RspNoticeUnionFight with result 0; other commands and failed results are
	/// ignored.
	/// </summary>
	private void OnSeverMsg(CsInfo info)
	{
		switch(info.cmd)
		{
		case CmdID.RspNoticeUnionFight:
			if(info.result == 0)
			{
				bool needDispatchAddRemove = false;
				// A mass whose creator is in the player's own union member list goes to the attack
				// list; any other goes to the defence list.
				var isAtkMass = LoginService.Instance.loginInfo.union_data.user_list.Find((DBUnionUser p)=>{return p.user_id == info.rsp_notice_union_fight.union_fight_info.create_user;}) != null;
				List<UnionAttack> l = null;
				if(isAtkMass)
					l = LoginService.Instance.loginInfo.union_data.union_attack_list;
				else
					l = LoginService.Instance.loginInfo.union_data.union_defence_list;
				
				int findIndex = l.FindIndex((UnionAttack p)=>{ return p.create_user == info.rsp_notice_union_fight.union_fight_info.create_user;});
				// Type 1 upserts: an existing mass from the same creator is replaced in place with
				// no add/remove event, and a new one is appended and flagged. Any other type
				// counts as a removal and raises the flag even when nothing matched.
				if(info.rsp_notice_union_fight.type == 1)
				{
					if(findIndex >= 0)
						l[findIndex] = info.rsp_notice_union_fight.union_fight_info;
					else
					{
						l.Add(info.rsp_notice_union_fight.union_fight_info);
						needDispatchAddRemove = true;
					}
				}
				else
				{
					if(findIndex >= 0)
						l.RemoveAt(findIndex);
					needDispatchAddRemove = true;
				}
				// ON_MASS_UPDATE fires before ON_MASS_ADD_OR_REMOVE, and both fire after the list
				// has been changed.
				dispatchEvent(ON_MASS_UPDATE, info.rsp_notice_union_fight);
				if(needDispatchAddRemove)
					dispatchEvent(ON_MASS_ADD_OR_REMOVE, info.rsp_notice_union_fight);
			}
			break;
		}
	}
}
