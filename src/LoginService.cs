/*
 * Keeps the logged-in player's state for the client and turns server replies into local updates
 * and named events. The constructor runs on first use of Instance and hooks OnSeverMsg to the
 * socket wrapper. From then on, replies for login, registration, account changes, resources, cash,
 * city status, versions and awards all pass through one switch. A successful login stores the
 * whole CmdRspLogin in _loginInfo, and nearly every other member reads or changes that object in
 * place and then dispatches an event, so those members need a completed login first. Request
 * methods build a CsInfo and send it, and their replies come back through OnSeverMsg.
 */
using System;
using System.Collections.Generic;
using data;
using UnityEngine;
using clientProto;

public class LoginService : TEventDispatcher
{
	public const string ON_LOGIN_SUCCESS = "ON_LOGIN_SUCCESS";
	public const string ON_LOGIN_FAIL = "ON_LOGIN_FAIL";
	public const string ON_GET_ALLIANCE_USER_SIMPLE_INFO = "ON_GET_ALLIANCE_USER_SIMPLE_INFO";
	public const string ON_SOURCE_UPDATE = "ON_SOURCE_UPDATE";
	public const string ON_CASH_UPDATE = "ON_CASH_UPDATE";
	public const string ON_ALLIANCE_USER_DATA_CHAGNE = "ON_ALLIANCE_USER_DATA_CHAGNE";
	public const string ON_ALLIANCE_HONOR_POINT_CHAGNE = "ON_ALLIANCE_HONOR_POINT_CHAGNE";
	public const string ON_ALLIANCE_UNION_DATA_CHAGNE = "ON_ALLIANCE_UNION_DATA_CHAGNE";
	public const string ON_ALLIANCE_UNION_NAME_CHAGNE = "ON_ALLIANCE_UNION_NAME_CHAGNE";
	public const string ON_REGISTER = "ON_REGISTER";
	public const string ON_REGISTER_FAIL = "ON_REGISTER_FAIL";
	public const string ON_CHANGE_PWD_OR_MAIL = "ON_CHANGE_PWD_OR_MAIL";
	public const string ON_CHECK_LOGIN_SUCESS = "ON_CHECK_LOGIN_SUCESS";
	public const string ON_CHECK_LOGIN_FAIL = "ON_CHECK_LOGIN_FAIL";
	public const string ON_CITY_SCORE_CHANGE = "ON_CITY_SCORE_CHANGE";
	public const string ON_MOVE_CITY = "ON_MOVE_CITY";
	public const string ON_MOVE_CITY_TO_OTHER_K = "ON_MOVE_CITY_TO_OTHER_K";

	public const string ON_REPAIRE_CHANGE = "ON_REPAIRE_CHANGE";
	public const string ON_MEET_NEW_VERSION = "ON_MEET_NEW_VERSION";
	public const string ON_HEART = "ON_HEART";
	/// <summary>
	/// Created lazily by Instance; hasInstance tests it without creating one.
	/// </summary>
	private static LoginService _instance;
	private CmdRspLogin _loginInfo;
	/// <summary>
	/// _serverTime holds the server clock as it was when _getServerStartTime was recorded;
	/// serverTime adds the local time elapsed since then.
	/// </summary>
	private float _getServerStartTime;
	private uint _serverTime;

	public string serSourceVer=string.Empty;
	public string serAppVer=string.Empty;


	/// <summary>
	/// Copies of the five resource amounts, set at login and by updateSource; getSourceNum reads
	/// these rather than base_info.
	/// </summary>
	public ulong source1;
	public ulong source2;
	public ulong source3;
	public ulong source4;
	public ulong source5;

	public LoginService()
	{
		// Runs once per instance, and Instance only ever makes one, so server messages reach a
		// single handler.
		SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(OnSeverMsg);
	}

	public static LoginService Instance
	{
		
		get
		{
			if (_instance == null)
			{
				_instance = new LoginService ();
			}
			return _instance;
		
		}
	}

	public static bool hasInstance
	{
		// Lets callers check for the service without creating it and subscribing it to the socket.
		get { return _instance!=null; }
	}

	private void OnSeverMsg (CsInfo info)
	{
		// Replies with a nonzero result are ignored, except that login, registration and check
		// login dispatch a failure event; version refresh and award replies are handled without
		// looking at result.
		switch (info.cmd)
		{
			case CmdID.RspNewLogin:
				if(info.result==0)
				{
					// Set before onLogined so that handlers of ON_LOGIN_SUCCESS can already read
					// serverTime.
					Instance.serverTime=(int)info.svrtime;
					onLogined(info.rsp_login);
				}else{
					// The failure event carries the result code.
					dispatchEvent(ON_LOGIN_FAIL,(int)info.result);
				}
				break;
			 
			case CmdID.RspRegist:
				if(info.result==0)
				{
					// The saved credentials are replaced by the ones in the reply, and autoLogin
					// is set to 1 before ON_REGISTER is raised.
					UserData userData=Cookie.instance.getData<UserData>("USER_DATA");
					userData.name=info.ext_info1.rsp_regist.login_name;
					userData.pwd=info.ext_info1.rsp_regist.password;
					userData.loginType=info.ext_info1.rsp_regist.type;
					userData.autoLogin=1;
					Cookie.instance.setData("USER_DATA",userData);
					DebugUtil.Log("reg sucess "+userData.name+"  "+userData.loginType);
					dispatchEvent(ON_REGISTER);
				}else{
					dispatchEvent(ON_REGISTER_FAIL);
					DebugUtil.Log("reg fail");
				}
			break;
			case CmdID.RspChangeAccoutInfo:
			if(info.result==0)
			{
				UserData userData=Cookie.instance.getData<UserData>("USER_DATA");
				// The saved password changes only when the reply is for the saved account and its
				// type is 2; type 1 changes nothing locally. ON_CHANGE_PWD_OR_MAIL is still
				// dispatched when the names differ, while a failed result dispatches nothing.
				if(userData.name==info.ext_info1.rsp_change_accout_info.login_name)
				{
					if(info.ext_info1.rsp_change_accout_info.type==1)
					{
					}else if(info.ext_info1.rsp_change_accout_info.type==2)
					{
						userData.pwd=info.ext_info1.rsp_change_accout_info.password;						
						Cookie.instance.setData("USER_DATA",userData);
					}
				}else{
					DebugUtil.LogWarning("loginName is diffrent when get RspChangeAccoutInfo");
				}
				dispatchEvent(ON_CHANGE_PWD_OR_MAIL);
			}	
			
			break;
			case CmdID.RspCheckLogin:
			if(info.result==0)
			{
				// Same cookie update as registration: name, password, login type and autoLogin = 1
				// all come from the reply.
				UserData userData=Cookie.instance.getData<UserData>("USER_DATA");
			
				userData.name=info.ext_info1.rsp_check_login.login_name;
				userData.pwd=info.ext_info1.rsp_check_login.password;
				userData.loginType=info.ext_info1.rsp_check_login.type;
				userData.autoLogin=1;
				Cookie.instance.setData("USER_DATA",userData);
				dispatchEvent(ON_CHECK_LOGIN_SUCESS);
			}else{
				dispatchEvent(ON_CHECK_LOGIN_FAIL);
			}
			break;
			case CmdID.RspNoticeCashOrGoodsUpdate:
				if(info.result == 0)
				{
					// Cash is applied first, then each listed item's count is set in PackService.
					updateCash(info.ext_info.rsp_notice_cash_or_goods_update.cash);
					for(int i=0;i<info.ext_info.rsp_notice_cash_or_goods_update.item_list.Count;i++)
						TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(info.ext_info.rsp_notice_cash_or_goods_update.item_list[i].item_id,info.ext_info.rsp_notice_cash_or_goods_update.item_list[i].item_num);
				}
			break;
			case CmdID.RspCityStatusChange:
				if(info.result == 0)
			   {
					// Each part of the status change is optional and is applied only when present.
					if(info.ext_info.rsp_city_status_change.source_change_info != null)
						new HandleSourceChangeInfoCommand().excute(info.ext_info.rsp_city_status_change.source_change_info);
					if(info.ext_info.rsp_city_status_change.hero_info != null)
						TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroInfo(info.ext_info.rsp_city_status_change.hero_info);
					if(info.ext_info.rsp_city_status_change.hero_change_info != null)
						TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo(info.ext_info.rsp_city_status_change.hero_change_info); 
				}	
			break;
			case CmdID.RspVersionRefresh:
				// Both server versions are stored before ON_MEET_NEW_VERSION, so listeners can
				// compare them with the local ones.
				serAppVer=info.ext_info1.rsp_version.client_version;
				serSourceVer=info.ext_info1.rsp_version.res_version;
				dispatchEvent(ON_MEET_NEW_VERSION);
			break;
			case CmdID.RspAwardRsp:
				new HandleSourceChangeInfoCommand().excute(info.ext_info1.rsp_award_rsp.source_change_info);
                new HandleAwardListCommand().excute(info.ext_info1.rsp_award_rsp.award_list);
                break;
		}
	}

	public CmdRspLogin loginInfo { 
			get{return _loginInfo;}
			set{_loginInfo=value;}
	}

	/// <summary>
	/// Runs once per successful login reply. It stores the data and starts the support managers
	/// first, and dispatches ON_LOGIN_SUCCESS last. Listeners therefore see loginInfo, the
	/// versions, the cached resources and the building-name preference already set.
	/// </summary>
	private void onLogined (CmdRspLogin info)
	{
		_loginInfo=info;
        serAppVer = info.client_version;
        serSourceVer = info.res_version;
		HeartBeatManager.create();
		new FillNullLoginInfoManager();
		TInstance<NotificationRegistrationManager>.GetInstance.Login();
		// The alliance fetch reports through its own callback, which raises
		// ON_GET_ALLIANCE_USER_SIMPLE_INFO separately from the login event.
		GetAllianceUserSimpleInfoProcess.run(onGetAlliaceUserSimpleInfo);

		source1=info.home_user_data.base_info.source1;
		source2=info.home_user_data.base_info.source2;
		source3=info.home_user_data.base_info.source3;
		source4=info.home_user_data.base_info.source4;
		source5=info.home_user_data.base_info.source5;

		// ab_flag seeds the preference only when no value is saved on this device, so a value
		// saved later is never overwritten here.
		if(!PlayerPrefs.HasKey("showBuildingName"))
		{
			PlayerPrefs.SetInt("showBuildingName", info.home_user_data.base_info.ab_flag);
		}

		dispatchEvent(ON_LOGIN_SUCCESS);
	}

	private void onGetAlliaceUserSimpleInfo ()
	{
		dispatchEvent (ON_GET_ALLIANCE_USER_SIMPLE_INFO);	
	}

	/// <summary>
	/// Sends ReqNewLogin with id 0, the platform code, the system language, and the current
	/// resource and app versions, and returns what SendData returns. The reply is handled in
	/// OnSeverMsg.
	/// </summary>
	public UInt32 reqLogin (string name, string pwd,int type)
	{
		CmdReqLogin req = new CmdReqLogin ();
		req.user_name = name;
		req.password = pwd;
		req.type=type;
		req.phone_type=getPlatform();
		req.language=Application.systemLanguage.ToString();
		req.source_ver=VersionUtil.currentSourceVer;
		req.app_ver=GameConfig.appVer;
		
		CsInfo info = new CsInfo ();
		info.cmd = CmdID.ReqNewLogin;
		info.req_login = req;
        info.id = 0;
        DebugUtil.Log("+++++++++++++++++++++++++++++++++++++++++ Req login " + name + "   " + type + "  " + req.source_ver + "   " + req.app_ver);
		return SocketWrapper.Instance.SendData (info);
    }

    /// <summary>
    /// Maps the runtime to the code sent as phone_type: Android gives 1, iPhone gives 2, and any
    /// other platform gives 0.
    /// </summary>
    int  getPlatform()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return 1;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return 2;
        }
        else
        {
            return 0;
        }
	}


	/// <summary>
	/// Both repair setters write into loginInfo, which must already be set, and raise the same
	/// ON_REPAIRE_CHANGE, so one listener covers both flags.
	/// </summary>
	public void updateTroopRepaire(int flag)
	{
		 loginInfo.repair_flag=flag;
		 dispatchEvent(ON_REPAIRE_CHANGE);
	}
	public void updateDefenceRepaire(int flag)
	{
		loginInfo.defence_flag=flag;
		dispatchEvent(ON_REPAIRE_CHANGE);
	}

	/// <summary>
	/// Scans the home army list in order and returns the first entry with that soldier type; it
	/// returns null before login or when nothing matches.
	/// </summary>
	public ArmyDesc getArmyDescByType(int type)
	{
		if (loginInfo == null)
		{
			return null;
		}
		List<ArmyDesc> arr=loginInfo.home_user_data.army_info.army;
		int len=arr.Count;
		for(int r=0;r<len;r++)
		{
			if(arr[r].soldier_type==type)
			{
				return arr[r];
			}
		}
		return null;
	}
	/// <summary>
	/// Estimates the current server time from the last sync. Example: set to 1000 when
	/// realtimeSinceStartup is 50.0, then read at 57.8, gives 1000 + (int)7.8 = 1007.
	/// </summary>
	public int serverTime
	{
		get{return (int)(_serverTime+(int)(nowTime-_getServerStartTime));}
		set{
			_serverTime=(uint)value;
			_getServerStartTime=nowTime;
			}
	}
	private float nowTime{
		get{return UnityEngine.Time.realtimeSinceStartup;}
		}
	
	public int userID
	{
		get{return _loginInfo.home_user_data.base_info.uin;}		
	}	
	
	/// <summary>
	/// Builds a TileVOWithK from the city position's k, x and y; before login this is a default
	/// Position.
	/// </summary>
	public TileVOWithK userTile
	{
		get{
			Position p=userPosition;
			return new TileVOWithK(p.k,p.x,p.y);
			}
	}
	
	public Position userPosition
	{
		
		 get{
			if(_loginInfo==null){
				return new Position();
			}
			return _loginInfo.home_user_data.base_info.city_position;
			}
		
		 // k has to be compared before the old position is overwritten. ON_MOVE_CITY fires for
		 // every move, and the chat reset (only if ChatService exists) and ON_MOVE_CITY_TO_OTHER_K
		 // follow only when k differs. Needs _loginInfo set.
		 set{
			
			//如果K变了就dispatch事件，并让需要的东西reset
			bool changeK=false;
			if(_loginInfo.home_user_data.base_info.city_position.k!=value.k)
			{
				changeK=true;
			}
			_loginInfo.home_user_data.base_info.city_position=value;
			dispatchEvent(ON_MOVE_CITY);
			if(changeK)
			{
				if (ChatService.hasInstance())
				{
					ChatService.instance.reset(1);
				}
				dispatchEvent(ON_MOVE_CITY_TO_OTHER_K);
			}
		}
		}
	
	/// <summary>
	/// Returns the list object held in loginInfo, not a copy, so adding to it changes the login
	/// data directly.
	/// </summary>
	public List<int> finishedTutoSteps
	{
		get{return loginInfo.home_user_data.base_info.step_list;}		
	}
	
	/// <summary>
	/// True when the saved USER_DATA has a nonempty password.
	/// </summary>
	public bool isRegisterdAccount
	{
		get {
			UserData userData=Cookie.instance.getData<UserData>("USER_DATA");
			return string.IsNullOrEmpty(userData.pwd) ?false:true;
		}
	}
	
	/// <summary>
	/// Applies a server resource snapshot, and a null snapshot is ignored. Amounts and charge times
	/// go into base_info, and recovery rates, caps and recover_from go into city_count. The amounts
	/// are also copied into the cached source fields. updateCityScore runs partway through, so
	/// ON_CITY_SCORE_CHANGE fires before the recover, max and cached fields are set, and before
	/// ON_SOURCE_UPDATE.
	/// </summary>
	public void updateSource(SourceChangeInfo s)
	{
		if(s==null)
		{
			return;
		}
		DBBaseInfo bf=Instance.loginInfo.home_user_data.base_info;
		bf.source1=s.source1;
		bf.source2=s.source2;
		bf.source3=s.source3;
		bf.source4=s.source4;
		bf.source5=s.source5;
		bf.source1_charge_time=s.source1_charge_time;
		bf.source2_charge_time=s.source2_charge_time;
		bf.source3_charge_time=s.source3_charge_time;
		bf.source4_charge_time=s.source4_charge_time;
		bf.source5_charge_time=s.source5_charge_time;		
		CityCount cc=Instance.loginInfo.home_user_data.city_count;
		updateCityScore(s);
		cc.source1_recover=s.source1_recover;
		cc.source2_recover=s.source2_recover;
		cc.source3_recover=s.source3_recover;
		cc.source4_recover=s.source4_recover;
		cc.source5_recover=s.source5_recover;
		cc.source1_max=s.source1_max;
		cc.source2_max=s.source2_max;
		cc.source3_max=s.source3_max;
		cc.source4_max=s.source4_max;
		cc.source5_max=s.source5_max;		
		source1 = bf.source1;
		source2 = bf.source2;
		source3 = bf.source3;
		source4 = bf.source4;
		source5 = bf.source5;

		cc.source1_recover_from = s.source1_recover_from;
		cc.source2_recover_from = s.source2_recover_from;
		cc.source3_recover_from = s.source3_recover_from;
		cc.source4_recover_from = s.source4_recover_from;
		cc.source5_recover_from = s.source5_recover_from;

		dispatchEvent(ON_SOURCE_UPDATE);
	}

	/// <summary>
	/// dex 1 to 5 return the cached source fields and dex 6 returns cash; any other dex, or no
	/// login yet, returns 0. Example: cash 250 with dex 6 gives 250.
	/// </summary>
	public ulong getSourceNum(int dex)
	{
		ulong n = 0;
		if (!hasInstance || Instance.loginInfo == null)
			return 0;
        if (dex == 1)
			n = source1;
        else if (dex == 2)
			n = source2;
        else if (dex == 3)
			n = source3;
        else if (dex == 4) 
			n = source4;
        else if (dex == 5) 
			n = source5;
        else if (dex == 6)
			n = (ulong)loginInfo.home_user_data.base_info.cash;
		return n;
	}

	/// <summary>
	/// Refills the existing army list instead of assigning a new one, so anything holding that list
	/// sees the change; a null list leaves it untouched.
	/// </summary>
	public void updateArmy(List<ArmyDesc> list)
	{
		if(list==null){return;}
		loginInfo.home_user_data.army_info.army.Clear();;
		for(int i=0;i<list.Count;i++)
		{
			_loginInfo.home_user_data.army_info.army.Add(list[i]);
		}
	}
	
	/// <summary>
	/// Does the same refill of the same army list but without a null check, so list must not be
	/// null.
	/// </summary>
	public void updateOutArmy(List<ArmyDesc> list)
	{
		loginInfo.home_user_data.army_info.army.RemoveRange (0, loginInfo.home_user_data.army_info.army.Count);
		
		for(int i=0;i<list.Count;i++)
		{
			_loginInfo.home_user_data.army_info.army.Add(list[i]);
		}
	}

	/// <summary>
	/// ON_CASH_UPDATE is raised even when the cash value is unchanged.
	/// </summary>
	public void updateCash(int cash)
	{
		if(cash!=loginInfo.home_user_data.base_info.cash)
		{
			loginInfo.home_user_data.base_info.cash = cash;
		}
		dispatchEvent(ON_CASH_UPDATE);
	}
	/// <summary>
	/// Copies the seven score fields into city_count and pushes city_score to the alliance service
	/// before dispatching ON_CITY_SCORE_CHANGE.
	/// </summary>
	public void updateCityScore(SourceChangeInfo value)
	{
		CityCount cc = Instance.loginInfo.home_user_data.city_count;
		cc.city_score = value.city_score;
		cc.army_score = value.army_score;
		cc.building_score = value.building_score;
		cc.defence_score = value.defence_score;
		cc.hero_score = value.hero_score;
		cc.mission_score = value.mission_score;
		cc.reseach_score = value.reseach_score;

        //update alliance city score for your id
        AllianceCreateAndJoinService.instance.updateOwnPowerInUserSimpleInfo(cc.city_score);

		dispatchEvent(ON_CITY_SCORE_CHANGE);
	}

	/// <summary>
	/// Returns the item list held in loginInfo, not a copy.
	/// </summary>
	public List<DBItemInfo> getPackItemList()
	{
		return Instance.loginInfo.home_user_data.pack_info.item_list;
	}


	public void updateAlliacneUserData(DBUnionUserData data)
	{
		loginInfo.home_user_data.union_user_info = data;
		dispatchEvent (ON_ALLIANCE_USER_DATA_CHAGNE);
	}

	/// <summary>
	/// Searches out_army first, then source_army, matching on show_info.index; the first match
	/// wins, and null comes back when neither list has it.
	/// </summary>
	public ArmyShowInfo getArmyInfoByIndex (string index)
	{
		ArmyInfo res = loginInfo.home_user_data.army_info.out_army.Find ((ArmyInfo p) => {
			return p.show_info.index == index;
		});
		if (res != null)
			return res.show_info;
		OutArmySourceInfo armySourceRes = loginInfo.home_user_data.army_info.source_army.Find(p=>p.army_info.show_info.index == index);
		if (armySourceRes != null)
			return armySourceRes.army_info.show_info;
		return null;
	}

	public void updateAlliacneHonorPoint(int p)
	{
		loginInfo.union_data.union_cash=p;
		dispatchEvent (ON_ALLIANCE_HONOR_POINT_CHAGNE);
	}

	/// <summary>
	/// Type 3 sets desc from info.info, 4 sets union_pic and 5 sets word from info.param. Any other
	/// type changes nothing but still dispatches ON_ALLIANCE_UNION_DATA_CHAGNE.
	/// </summary>
	public void updateSelfAllianceUnionData(int type,CmdRspNoticeUnionInfoChange info)
	{
		switch(type)
		{
		case 3:
			loginInfo.union_data.desc=info.info;
			break;
		case 4:
			loginInfo.union_data.union_pic=info.param;
			break;
		case 5:
			loginInfo.union_data.word=info.param;
			break;
		}		
		dispatchEvent(ON_ALLIANCE_UNION_DATA_CHAGNE);
	}

	/// <summary>
	/// Acts only for type 0: info is cast with as, name and nick are copied into union_data, and
	/// the same object travels with the event.
	/// </summary>
	public void updateUnionName(int type,object info)
	{
		if(type==0)
		{
			CmdRspChangeUnionName chNameAndNick = new CmdRspChangeUnionName ();
			chNameAndNick = info as CmdRspChangeUnionName;
			loginInfo.union_data.union_name=chNameAndNick.name;
			loginInfo.union_data.union_nick=chNameAndNick.nick;
			dispatchEvent (ON_ALLIANCE_UNION_NAME_CHAGNE, chNameAndNick);
		}
		
	}

	/// <summary>
	/// These three flags compare raw fields with fixed values: title_id with 998, boss_title_id
	/// with 999 and union_join_flag with 1.
	/// </summary>
	public bool canAssignTitleForUser
	{
		get{return loginInfo.home_user_data.base_info.title_id==998;}
		}
	public bool canAssignTitleForKingdom
	{
		get{return loginInfo.home_user_data.base_info.boss_title_id==999;}
		}
	public bool haveUnionBefore
	{
		get{return loginInfo.home_user_data.base_info.union_join_flag==1;}
		}

	/// <summary>
	/// old_user_name is read from the saved USER_DATA, so a saved account is expected; OnSeverMsg
	/// updates the cookie from the reply.
	/// </summary>
	public UInt32 reqRegist(int type,string name,string pwd,string mail="")
	{
		CmdReqRegist req = new CmdReqRegist ();
		req.login_name = name;
		req.password = pwd;
		req.old_user_name=Cookie.instance.getData<UserData>("USER_DATA").name;
		req.type=type;
		CsInfo info = new CsInfo ();
		info.cmd = CmdID.ReqRegist;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_regist = req;
		DebugUtil.Log ("Req Regist");
		return SocketWrapper.Instance.SendData (info);
	}
	/// <summary>
	/// type goes to the server unchanged; when the reply carries type 2, OnSeverMsg saves the
	/// returned password locally.
	/// </summary>
	public UInt32 reqChangeMailOrPwd(string loginName,string pwd,string theNewValue,int type)
	{
		CmdReqChangeAccoutInfo req = new CmdReqChangeAccoutInfo ();
		req.type=type;
		req.param=theNewValue;
		req.password=pwd;
		req.login_name=loginName;
		CsInfo info = new CsInfo ();
		info.cmd = CmdID.ReqChangeAccoutInfo;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_change_accout_info= req;
		DebugUtil.Log ("Req Change pwd or mail");
		return SocketWrapper.Instance.SendData (info);
	}
	
	/// <summary>
	/// Sends the new credentials together with the saved old ones; without saved USER_DATA nothing
	/// is sent and 0 is returned.
	/// </summary>
	public UInt32 reqCheckLogin(string loginName,string pwd,int type)
	{
        UserData userData = Cookie.instance.getData<UserData>("USER_DATA");
        if (userData == null) return 0;
		string oldName=userData.name;
		string oldPwd=userData.pwd;
		int oldType=userData.loginType;
		CmdReqCheckLogin req = new CmdReqCheckLogin ();
		
		req.login_name=loginName;
		req.password=pwd;
		req.type=type;
		req.old_password=oldPwd;
		req.old_user_name=oldName;
		req.old_type=oldType;
		
		CsInfo info = new CsInfo ();
		info.cmd = CmdID.ReqCheckLogin;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_check_login= req;
		DebugUtil.Log ("Req check login");
		return SocketWrapper.Instance.SendData (info);		
    }
	
	/// <summary>
	/// Records the step locally first, without duplicates, so finishedTutoSteps includes it at once
	/// whatever the server replies; the request is sent even if the step was already listed.
	/// </summary>
	public UInt32 reqSetTutoStep(int step)
	{
		if (finishedTutoSteps.IndexOf (step) == -1)
		{
			finishedTutoSteps.Add (step);
		}

		CmdReqGuideSet req=new CmdReqGuideSet();
		req.guide_id=step;
		
		CsInfo info = new CsInfo ();
		info.cmd = CmdID.ReqGuideSet;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_guide_set = req;
		DebugUtil.Log ("set tuto step "+step);
		return SocketWrapper.Instance.SendData (info);
	}
	
}
internal class LoginTypeEnum
{
	public const int NORMAL=0;
	public const int FB=1;
}
