/*
 * Keeps the client's super-weapon state in sync with the server and tells the UI when it changes.
 * The singleton is created on first access and subscribes to socket messages in its constructor.
 * Each req method wraps one request in a data.CsInfo and returns the uint from SendData, which
 * callers pass to ButtonLoading. Replies arrive in onSeverMsg, which writes into the
 * super_weapon_info inside LoginService's loginInfo and then raises ON_SW_UPDATE, or ON_RSP_BUILD
 * for an accepted build. The query properties all read that same shared record, so they reflect
 * whatever the latest reply wrote.
 */
using System.Collections.Generic;

internal class SWService : TEventDispatcher
{
	/// <summary>
	/// ON_RSP_BUILD carries the built weapon's info as its payload; ON_SW_UPDATE is raised with no
	/// payload after any change to the list or the circles.
	/// </summary>
	public const string ON_RSP_BUILD = "ON_RSP_BUILD";
	public const string ON_SW_UPDATE = "ON_SW_UPDATE";

	private static SWService _instance;

	public SWService()
	{
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
	}

	public static SWService instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SWService();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Removes the entry whose inst_id matches and raises ON_SW_UPDATE; nothing happens and no
	/// event fires when no entry matches or there is no login data.
	/// </summary>
	public void removeSuperWeapon(int instID)
	{
		if (LoginService.Instance.loginInfo == null)
			return;

		int index = LoginService.Instance.loginInfo.home_user_data.super_weapon_info.super_weapon_list.FindIndex(p=>p.inst_id == instID);
		if (index >= 0) 
		{
			LoginService.Instance.loginInfo.home_user_data.super_weapon_info.super_weapon_list.RemoveAt(index);
			dispatchEvent(ON_SW_UPDATE);
		}
	}

	public List<data.SuperWeaponInfo> superWeaponInfoList
	{
		get
		{
			// When the login data or the weapon record is absent, a new empty list is returned, so
			// additions or removals made on it are not kept.
			if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null || LoginService.Instance.loginInfo.home_user_data.super_weapon_info == null)
				return new List<data.SuperWeaponInfo>();
			
			return LoginService.Instance.loginInfo.home_user_data.super_weapon_info.super_weapon_list;
		}
	}

	//建造中
	public data.SuperWeaponInfo buildingWeapon
	{
		get
		{
			// Find returns the first matching entry, or null if there is none; status 1 marks a
			// build in progress and status 2 a finished one.
			return superWeaponInfoList.Find(p => p.status == 1);
		}
	}

	// 等待使用
	public data.SuperWeaponInfo finishedWeapon
	{
		get
		{
			return superWeaponInfoList.Find(p => p.status == 2);
		}
	}

	// 使用中
	public List<object> usingWeapons
	{
		get
		{
			List<object> usingList = new List<object>();

			data.DBSuperWeaponInfo weaponInfo = LoginService.Instance.loginInfo.home_user_data.super_weapon_info;
			if (weaponInfo == null)
				return new List<object>();

			if(weaponInfo.energy_circle != null)
			{
				// Energy drains at shield_duration_cost per hour, counted from energy_charge_time.
				// For example, 1800 seconds at a cost of 100 uses 1800*100/3600 = 50, so a circle
				// with energy 60 still counts as in use. A charge time in the future is treated as
				// no drain.
				int deltaTime = (LoginService.Instance.serverTime - (int)weaponInfo.energy_circle.energy_charge_time);
				if(deltaTime < 0)
					deltaTime = 0;
				float costEnergy = deltaTime * 1.0f * SuperWeaponConfProxy.instance.GetIntParam("shield_duration_cost")*1.0f/ 3600;
				if(weaponInfo.energy_circle.energy*1.0f - costEnergy > 0)
					usingList.Add(weaponInfo.energy_circle);
			}

			if(weaponInfo.protect_circle != null)
			{
				// The protect circle counts as in use while the seconds since begin_time are fewer
				// than last_time.
				if(LoginService.Instance.serverTime - weaponInfo.protect_circle.begin_time < weaponInfo.protect_circle.last_time)
					usingList.Add(weaponInfo.protect_circle);
			}

			return usingList;
		}
	}

	public void removeNuke()
	{
		// Removes only the first type 1 entry, whatever its status.
		int index = superWeaponInfoList.FindIndex(p=>p.type == 1);
		if (index >= 0) 
		{
			superWeaponInfoList.RemoveAt(index);
			dispatchEvent(ON_SW_UPDATE);
		}
	}

	public bool haveNuke
	{
		get
		{
			// True only when the first entry with status 2 is of type 1.
			if(finishedWeapon != null && finishedWeapon.type == 1)
			{
				return true;
			}
			
			return false;
		}
	}

	/// <summary>
	/// buildType is passed on unchanged; the detail view sends 2 for a normal build and 1 for a
	/// quick build, setting cash to the computed cash cost in both cases.
	/// </summary>
	public uint reqBulid(int SWtype, int cash, int buildType)
	{
		data.CsInfo info = new data.CsInfo ();
		info.cmd = data.CmdID.ReqBuildSuperWeapon;

		data.CmdReqBuildSuperWeapon req = new data.CmdReqBuildSuperWeapon ();
		req.build_type = buildType;
		req.cash = cash;
		req.type = SWtype;

		info.ext_info = new data.CsExtInfo ();
		info.ext_info.req_build_super_weapon = req;

		return SocketWrapper.Instance.SendData (info);
	}

	public uint reqSWInfo(int instID)
	{
		data.CsInfo info = new data.CsInfo ();
		info.cmd = data.CmdID.ReqGetSuperWeaponInfo;

		data.CmdReqGetSuperWeaponInfo req = new data.CmdReqGetSuperWeaponInfo ();
		req.inst_id = instID;

		info.ext_info = new data.CsExtInfo ();
		info.ext_info.req_get_super_weapon_info = req;
		
		return SocketWrapper.Instance.SendData (info);
	}

	public uint reqUseShiled()
	{
		data.CsInfo info = new data.CsInfo ();
		info.cmd = data.CmdID.ReqSuperUse;

		data.CmdReqSuperUse req = new data.CmdReqSuperUse ();
		// Type 2 is the type that SWAdvancedVO maps to the shield_ keys; reqUseIron sends 3 in the
		// same way.
		req.type = 2;

		info.ext_info = new data.CsExtInfo ();
		info.ext_info.req_super_use = req;
		
		return SocketWrapper.Instance.SendData (info);
	}

	public uint reqUseIron()
	{
		data.CsInfo info = new data.CsInfo ();
		info.cmd = data.CmdID.ReqSuperUse;
		
		data.CmdReqSuperUse req = new data.CmdReqSuperUse ();
		req.type = 3;
		
		info.ext_info = new data.CsExtInfo ();
		info.ext_info.req_super_use = req;
		
		return SocketWrapper.Instance.SendData (info);
	}

	public uint reqCancelBuild(int progressInst)
	{
		data.CmdReqProgressStop req = new data.CmdReqProgressStop ();
		req.progress_inst_id = progressInst;

		data.CsInfo info = new data.CsInfo ();
		info.cmd = data.CmdID.ReqProgressStop;

		// Progress-stop requests travel in ext_info1, not ext_info, and are answered by
		// RspProgressStop.
		info.ext_info1 = new data.CsExtInfo1 ();
		info.ext_info1.req_progress_stop = req;

		return SocketWrapper.Instance.SendData (info);
	}

	private void onSeverMsg(data.CsInfo info)
	{
		switch (info.cmd) 
		{
			case data.CmdID.RspBuildSuperWeapon:
			{
				if(info.result == 0)
				{
					// ON_RSP_BUILD is raised before cash, resources, progress and the weapon list
					// are updated, so its listeners see the state from before the reply, apart
					// from the payload.
					dispatchEvent(ON_RSP_BUILD, info.ext_info.rsp_build_super_weapon.super_weapon_info);
					LoginService.Instance.updateCash(info.ext_info.rsp_build_super_weapon.cash);
					new HandleSourceChangeInfoCommand().excute(info.ext_info.rsp_build_super_weapon.source_change_info);
					ProgressService.instance.updateProgressInfo(info.ext_info.rsp_build_super_weapon.progress_info);
					updateSuperWeaponInfo(info.ext_info.rsp_build_super_weapon.super_weapon_info);
				}
			}
			break;

			case data.CmdID.RspGetSuperWeaponInfo:
			{
				if(info.result == 0)
				{
					updateSuperWeaponInfo(info.ext_info.rsp_get_super_weapon_info.info);
				}
			}
			break;

			case data.CmdID.RspSuperUse:
			{
				if(info.result == 0)
				{
					// The whole weapon record is replaced by the server's copy, not merged.
					LoginService.Instance.loginInfo.home_user_data.super_weapon_info = info.ext_info.rsp_super_use.weapon_info;
					dispatchEvent(ON_SW_UPDATE);
				}
			}
			break;

			case data.CmdID.RspNoticeEneryCircleChange:
			{
				if(info.result == 0)
				{
					// An energy-circle notice can arrive before any record exists, so one is
					// created to hold the circle.
					if(LoginService.Instance.loginInfo.home_user_data.super_weapon_info == null)
					{
						LoginService.Instance.loginInfo.home_user_data.super_weapon_info = new data.DBSuperWeaponInfo();
					}
					LoginService.Instance.loginInfo.home_user_data.super_weapon_info.energy_circle = info.ext_info.rsp_notice_energy_circle_change.energy_circle;
					dispatchEvent(ON_SW_UPDATE);
				}
			}
			break;

			case data.CmdID.RspProgressStop:
			{
				// Only stops of super-weapon build progress are handled here; the progress param
				// holds the weapon's inst_id as a decimal string, and int.Parse throws if it does
				// not.
				if(info.result == 0 && info.ext_info1.rsp_progress_stop.del_progress.type == data.ProgressType.BuildingSuperWeapon)
				{
					new HandleSourceChangeInfoCommand().excute(info.ext_info1.rsp_progress_stop.source_change_info);
					ProgressService.instance.updateProgressInfo(info.ext_info1.rsp_progress_stop.del_progress);
					removeSuperWeapon(int.Parse(info.ext_info1.rsp_progress_stop.del_progress.param));
				}
			}
			break;
		}
	}

	private void updateSuperWeaponInfo(data.SuperWeaponInfo info)
	{
		if (info == null)
			return;

		// Creates the record first when login data exists but has none, so that
		// superWeaponInfoList then returns the record's own list instead of a throwaway empty one.
		if (LoginService.hasInstance && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.super_weapon_info == null)
		{
			LoginService.Instance.loginInfo.home_user_data.super_weapon_info = new data.DBSuperWeaponInfo();
		}

		List<data.SuperWeaponInfo> weaponList = superWeaponInfoList;
		// An entry with the same inst_id is replaced; otherwise the info is appended.
		int index = weaponList.FindIndex(p => p.inst_id == info.inst_id);
		if (index >= 0) 
		{
			weaponList[index] = info;
		} 
		else
		{
			weaponList.Add(info);
		}
		dispatchEvent(ON_SW_UPDATE);
	}
}
