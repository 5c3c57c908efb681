/*
 * Keeps the client's alliance flows in one singleton: name checks, creating, searching, joining,
 * inviting, applying, member info, helper-army recall and notice edits. Each req method builds a
 * CsInfo request and sends it through SocketWrapper. Server replies come back through onSeverMsg,
 * which updates the shared LoginService.Instance.loginInfo data, fills this class's caches and
 * re-broadcasts results as string events through dispatchEvent. The caches are the name-check
 * dictionaries and _userDic, which holds member simple info. The constructor subscribes to server
 * messages only if login info already exists, so the first read of instance must come after login.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using data;

/// <summary>
/// 联盟创建及加入服务
/// </summary>
public class AllianceCreateAndJoinService : TEventDispatcher {
	/// <summary>
	/// 检测联盟名返回
	/// </summary>
	public const string ON_CHECK_ALLIANCE_NAME_RESPONSE = "ON_CHECK_ALLIANCE_NAME_RESPONSE";

	/// <summary>
	/// 检测联盟简称返回
	/// </summary>
	public const string ON_CHECK_ALLIANCE_NICK_RESPONSE = "ON_CHECK_ALLIANCE_NICK_RESPONSE";

	/// <summary>
	/// 检查玩家名返回
	/// </summary>
	public const string ON_CHECK_USER_NAME_RESPONSE = "ON_CHECK_USER_NAME_RESPONSE";

	/// <summary>
	/// 联盟创建
	/// </summary>
	public const string ON_CREATE_ALLIANCE = "ON_CREATE_ALLIANCE";

	/// <summary>
	/// 联盟查找返回
	/// </summary>
	public const string ON_SEARCH_ALLIANCE_IDS = "ON_SEARCH_ALLIANCE_IDS";

	/// <summary>
	/// 取得联盟简要信息
	/// </summary>
	public const string ON_GET_ALLIANCE_SIMPLE_INFO = "ON_GET_ALLIANCE_SIMPLE_INFO";

	/// <summary>
	/// 取得联盟简要信息失败
	/// </summary>
	public const string ON_GET_ALLIANCE_SIMPLE_INFO_FAIL = "ON_GET_ALLIANCE_SIMPLE_INFO_FAIL";

	/// <summary>
	/// 取得联盟详细信息
	/// </summary>
	public const string ON_GET_ALLIANCE_COMPLEX_INFO = "ON_GET_ALLIANCE_COMPLEX_INFO";

	/// <summary>
	/// 玩家查找返回
	/// </summary>
	public const string ON_SEARCH_USER_IDS = "ON_SEARCH_USER_IDS";

	/// <summary>
	/// 取得玩家简要信息
	/// </summary>
	public const string ON_GET_USER_SIMPLE_INFO = "ON_GET_USER_SIMPLE_INFO";

	/// <summary>
	/// 取得玩家简要信息失败
	/// </summary>
	public const string ON_GET_USER_SIMPLE_INFO_FAIL = "ON_GET_USER_SIMPLE_INFO_FAIL";

	/// <summary>
	/// 取得玩家详细信息
	/// </summary>
	public const string ON_GET_USER_COMPLEX_INFO = "ON_GET_USER_COMPLEX_INFO";

	/// <summary>
	/// 玩家所受到的邀请列表发生改动
	/// </summary>
	public const string ON_USER_INVITE_LIST_CHANGE = "ON_USER_INVITE_LIST_CHANGE";

	/// <summary>
	/// 玩家所发出的申请列表发生改动，参数为联盟ID
	/// </summary>
	public const string ON_USER_SENT_LIST_CHANGE = "ON_USER_SENT_LIST_CHANGE";

	/// <summary>
	/// 联盟在等待对方接受邀请的列表发生改动
	/// </summary>
	public const string ON_ALLIANCE_INVITE_LIST_CHANGE = "ON_ALLIANCE_INVITE_LIST_CHANGE";

	/// <summary>
	/// 联盟在等待审核的列表发生改动
	/// </summary>
	public const string ON_ALLIANCE_APPLY_LIST_CHANGE = "ON_ALLIANCE_APPLY_LIST_CHANGE";

	/// <summary>
	/// 联盟成员发生变化，包括职位，最后在线时间
	/// </summary>
	public const string ON_ALLIANCE_MEMBER_CHANGE = "ON_ALLIANCE_MEMBER_CHANGE";

	/// <summary>
	/// 联盟成员的简易信息发生变化
	/// </summary>
	public const string ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE = "ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE";

	/// <summary>
	/// 离开联盟
	/// </summary>
	public const string ON_LEAVE_ALLIANCE = "ON_LEAVE_ALLIANCE";

	/// <summary>
	/// 离开联盟失败
	/// </summary>
	public const string ON_LEAVE_ALLIANCE_FAIL = "ON_LEAVE_ALLIANCE_FAIL";

	/// <summary>
	/// 获取指定玩家的位置
	/// </summary>
	public const string ON_GET_ALLIANCE_POS = "ON_GET_ALLIANCE_POS";

	/// <summary>
	/// 修改联盟公告成功
	/// </summary>
	public const string ALLIANCE_NOTICE_CHANGE = "ALLIANCE_NOTICE_CHANGE";



	/// <summary>
	/// Created on the first read of instance; hasIntance reports whether that has happened without
	/// creating it.
	/// </summary>
	private static AllianceCreateAndJoinService _instance;

	/// <summary>
	/// Name-check results for type 1, keyed by the checked name; the value is true only when the
	/// server replied with flag 1. Filled in onSeverMsg, read by getIsNameEnable, emptied by
	/// resetNameDic.
	/// </summary>
	private Dictionary<string, bool> _allianceNameDic = new Dictionary<string, bool>();

	/// <summary>
	/// Same as _allianceNameDic but for type 2 replies.
	/// </summary>
	private Dictionary<string, bool> _allianceNickDic = new Dictionary<string, bool>();

	/// <summary>
	/// Same as _allianceNameDic but for type 3 replies.
	/// </summary>
	private Dictionary<string, bool> _userNameDic = new Dictionary<string, bool>();

	/// <summary>
	/// Simple info keyed by uin, holding only users found in union_data.user_list when the info
	/// arrived. reqMyAllianceUserSimpleInfo replaces it with an empty dictionary before refetching.
	/// Entries are not removed when a member leaves or the player quits.
	/// </summary>
	private Dictionary<int, UserSimpleInfo> _userDic = new Dictionary<int, UserSimpleInfo>();

	/// <summary>
	/// 联盟创建及加入服务
	/// </summary>
	public AllianceCreateAndJoinService() {
		// This is the only place onSeverMsg is subscribed. If the singleton is first created
		// before login info exists, no server reply handled by onSeverMsg will reach this
		// instance.
		if (LoginService.hasInstance && LoginService.Instance.loginInfo != null) {
			SocketWrapper.Instance.OnSeverMsg += this.onSeverMsg;
		}
	}

	/// <summary>
	/// 获取实例
	/// </summary>
	public static AllianceCreateAndJoinService instance {
		get {
			// Lazy creation with no locking; every caller shares this one instance and its caches.
			if (_instance == null) {
				_instance = new AllianceCreateAndJoinService();
			}
			return _instance;
		}
	}

	/// <summary>
	/// 是否有instance
	/// </summary>
	public static bool hasIntance() {
		return (_instance != null);
	}


	/// <summary>
	/// 检测名称是否可用
	/// </summary>
	/// <param name="name">名称</param>
	/// <param name="type">类型</param>
	public uint reqCheckWordEnable(string name, int type) {
		// type picks the cache the reply lands in: 1 alliance name, 2 alliance nick, 3 user name.
		// The answer arrives later as RspCheckName, so getIsNameEnable stays false until then.
		CmdReqCheckName p = new CmdReqCheckName();
		p.type = type;
		p.name = name;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqCheckName;
		info.req_check_name = p;

		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 检测名称是否可用
	/// </summary>
	public bool getIsNameEnable(string name, int type) {
		// A type other than 1, 2 or 3 keeps this fresh empty dictionary, so the result is false.
		// Example: after a reply of type 2, name "ABC", flag 1, getIsNameEnable("ABC", 2) is true
		// while getIsNameEnable("ABC", 1) is false.
		Dictionary<string, bool> dic = new Dictionary<string, bool>();
		if (type == 1) {
			dic = this._allianceNameDic;
		}
		if (type == 2) {
			dic = this._allianceNickDic;
		}
		if (type == 3) {
			dic = this._userNameDic;
		}

		if (dic.ContainsKey(name) && dic[name]) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// 重置名称检测记录
	/// </summary>
	public void resetNameDic() {
		// Fresh dictionaries mean earlier answers are forgotten, so each name must be checked
		// again.
		this._allianceNameDic = new Dictionary<string, bool>();
		this._allianceNickDic = new Dictionary<string, bool>();
		this._userNameDic = new Dictionary<string, bool>();
	}

	/// <summary>
	///  请求联盟成员的简易信
	/// </summary>
	public uint reqMyAllianceUserSimpleInfo() {
		// Not in an alliance: nothing is sent and 0 is returned.
		if (LoginService.Instance.loginInfo.union_data == null) {
			return 0;
		}

		// From here until the reply, getUserSimpleInfoByID finds nothing and hands out
		// placeholders. The reply refills the cache through RspGetUserSimpleInfo and
		// updateMyAllianceUserInfo.
		this._userDic = new Dictionary<int, UserSimpleInfo>();
		List<int> idArr = new List<int>();

		LoginService.Instance.loginInfo.union_data.user_list.ForEach(delegate(DBUnionUser p) {
			idArr.Add(p.user_id);
		});
		return this.reqUserSimpleInfo(idArr);
	}

	/// <summary>
	/// 创建联盟
	/// </summary>
	/// <param name="name">联盟名</param>
	/// <param name="nick">联盟简称</param>
	/// <param name="lang">语言</param>
	/// <param name="pic">徽章</param>
	/// <param name="notice">公告</param>
	public uint reqCreateAlliance(string name, string nick, int lang, int pic, string notice) {
		// The language argument travels in the word field. The reply RspCreateUnion installs the
		// new alliance data before ON_CREATE_ALLIANCE fires.
		CmdReqCreateUnion p = new CmdReqCreateUnion();
		p.name = name;
		p.nick = nick;
		p.word = lang;
		p.pic = pic;
		p.notice = notice;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqCreateUnion;
		info.req_create_union = p;

		// An AllianceCreateAndJoinServiceSim is built with this handler and the request before the
		// real send. reqSearchAlliance, reqAllianceSimpleInfo and reqSearchUser pair the two in
		// the same way.
		new AllianceCreateAndJoinServiceSim(this.onSeverMsg, info);
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 请求联盟列表
	/// </summary>
	public uint reqGetAllianceList() {
		CmdReqGetUnionList p = new CmdReqGetUnionList();
		// server_id comes from base_info.base_k and rank_id is fixed at 50. The reply is
		// dispatched as ON_SEARCH_ALLIANCE_IDS, the same event a keyword search uses.
		p.server_id = LoginService.Instance.loginInfo.home_user_data.base_info.base_k;
		p.rank_id = 50;

		CsInfo info = new CsInfo();
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_get_union_list = p;
		info.cmd = CmdID.ReqGetUnionList;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 查找联盟
	/// </summary>
	public uint reqSearchAlliance(string key) {
		CmdReqSearchUnion p = new CmdReqSearchUnion();
		p.key_word = key;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqSearchUnion;
		info.req_search_union = p;

		new AllianceCreateAndJoinServiceSim(this.onSeverMsg, info);
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 请求联盟的简要信息
	/// </summary>
	public uint reqAllianceSimpleInfo(List<int> idArr) {
		// Ids are copied into the request's own list. Success fires ON_GET_ALLIANCE_SIMPLE_INFO;
		// any non-zero result fires ON_GET_ALLIANCE_SIMPLE_INFO_FAIL.
		CmdReqGetUnionSimpleInfo re = new CmdReqGetUnionSimpleInfo();
		idArr.ForEach(delegate(int p) {
			re.union_id_list.Add(p);
		});

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqGetUnionSimpleInfo;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_get_union_simple_info = re;

		new AllianceCreateAndJoinServiceSim(this.onSeverMsg, info);

		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 请求联盟的详细信息
	/// </summary>
	public uint reqAllianceComplexInfo(List<int> idArr) {
		// Success fires ON_GET_ALLIANCE_COMPLEX_INFO; a failed reply fires no event at all.
		CmdReqUnionComplexInfo re = new CmdReqUnionComplexInfo();
		idArr.ForEach(delegate(int p) {
			re.union_id_list.Add(p);
		});

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqUnionComplexInfo;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_union_complex_info = re;

		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 加入联盟
	/// </summary>
	public uint reqJoinAlliance(int allianceID) {
		// Local join lists are not changed here. join_union changes only when the server's
		// RspNoticeJoin or RspNoticeRefuseJoin arrives.
		CmdReqJoinUnion p = new CmdReqJoinUnion();
		p.union_id = allianceID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqJoinUnion;
		info.req_join_union = p;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 接受来自联盟的邀请
	/// </summary>
	public uint reqAgreeInviteFromAlliance(int alliacenID) {
		// The invite list is not edited locally. It changes when the matching notice reaches
		// onSeverMsg.
		CmdReqAgreeInvite p = new CmdReqAgreeInvite();
		p.union_id = alliacenID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqAgreeInvite;
		info.req_agree_invite = p;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 拒绝来自联盟的邀请
	/// </summary>
	public uint reqRefuseInviteFromAlliance(int alliacenID) {
		CmdReqRefuseInvite p = new CmdReqRefuseInvite();
		p.union_id = alliacenID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqRefuseInvite;
		info.req_refuse_invite = p;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 撤销加入申请
	/// </summary>
	public uint reqRevokeJoin(int alliacenID) {
		CmdReqCancelJoin p = new CmdReqCancelJoin();
		p.union_id = alliacenID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqCancelJoin;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_cancel_join = p;

		return SocketWrapper.Instance.SendData(info);
	}

	//批量撤回我的部队
	public uint reqSendBackReinforce(List<int> arr) {
		// Only a single-element list names an ally. An empty list and a list of two or more ids
		// both send 0, so [7, 9] recalls every ally, not just those two.
		CmdReqAskHelpArmyBack p = new CmdReqAskHelpArmyBack();
		// One ally's uin sends that ally home; 0 sends every ally.
		p.revert = arr.Count == 1 ? arr[0] : 0;
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqAskHelpArmyBack;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_ask_help_army_back = p;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 更新玩家的邀请加入联盟列表
	/// </summary>
	public void updateInviteOfUser(int allianceID, bool isRemove) {
		// invite_union holds alliance ids that invited the player. Adding skips an id already
		// present and removing an absent id does nothing, yet the event fires in every case, with
		// no argument.
		List<int> unionList = LoginService.Instance.loginInfo.home_user_data.union_user_info.invite_union;

		if (isRemove) {
			unionList.Remove(allianceID);
		} else if (unionList.IndexOf(allianceID) == -1) {
			unionList.Add(allianceID);
		}

		this.dispatchEvent(ON_USER_INVITE_LIST_CHANGE);
	}

	/// <summary>
	/// 更新玩家的申请加入联盟列表
	/// </summary>
	public void updateSentOfUser(int allianceID, bool isRemove) {
		// Same add/remove rules as updateInviteOfUser on join_union, except the event carries
		// allianceID.
		List<int> unionList = LoginService.Instance.loginInfo.home_user_data.union_user_info.join_union;

		if (isRemove) {
			unionList.Remove(allianceID);
		} else if (unionList.IndexOf(allianceID) == -1) {
			unionList.Add(allianceID);
		}

		this.dispatchEvent(ON_USER_SENT_LIST_CHANGE, allianceID);
	}

	/// <summary>
	/// 邀请玩家入盟
	/// </summary>
	public uint reqInviteUser(int userID) {
		// Like the other invite and apply requests, this leaves local lists alone until a notice
		// arrives.
		CmdReqInviteUnion p = new CmdReqInviteUnion();
		p.invite_uin = userID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqInviteUnion;
		info.req_invite_union = p;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 接受申请入盟的玩家
	/// </summary>
	public uint reqAcceptUser(int userID) {
		CmdReqAgreeJoin p = new CmdReqAgreeJoin();
		p.user_id = userID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqAgreeJoin;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_agree_join = p;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 拒绝申请入盟的玩家
	/// </summary>
	public uint reqRefuseUser(int userID) {
		CmdReqRefuseJoin p = new CmdReqRefuseJoin();
		p.user = userID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqRefuseJoin;
		info.req_refuse_join = p;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 撤销邀请请求
	/// </summary>
	public uint reqRevokeInvite(int userID) {
		CmdReqCancelInvite p = new CmdReqCancelInvite();
		p.uin = userID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqCancelInvite;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_cancel_invite = p;

		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 请求查找玩家
	/// </summary>
	public uint reqSearchUser(string keyword) {
		CmdReqSearchUser p = new CmdReqSearchUser();
		p.key_word = keyword;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqSearchUser;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_search_user = p;

		new AllianceCreateAndJoinServiceSim(this.onSeverMsg, info);
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 请求玩家的简易信息
	/// </summary>
	public uint reqUserSimpleInfo(List<int> idArr) {
		CmdReqGetUserSimpleInfo re = new CmdReqGetUserSimpleInfo();
		idArr.ForEach(delegate(int p) {
			re.uin_list.Add(p);
		});

		// trans_id is set to transIndex + 1 and comes back in the reply. There it becomes the
		// second argument of ON_GET_USER_SIMPLE_INFO, letting listeners tell replies apart.
		re.trans_id = SocketWrapper.Instance.transIndex + 1;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqGetUserSimpleInfo;
		info.ext_info = new CsExtInfo();
		info.ext_info.req_get_user_simple_info = re;

		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 请求玩家的详细信息
	/// </summary>
	public uint reqUserComplexInfo(List<int> idArr) {

		// Sends nothing and returns 0, the value reqMyAllianceUserSimpleInfo also returns when it
		// skips sending.
		return 0;
	}

	public uint reqAlliancePosByID(int uid) {
		// The reply becomes a MapCityNode whose id is the queried user and whose position is the
		// returned pos, sent as ON_GET_ALLIANCE_POS.
		CmdReqGetUnionPos p = new CmdReqGetUnionPos();
		p.user = uid;
		CsInfo csInfo = new CsInfo();
		csInfo.cmd = CmdID.ReqGetUnionPos;
		csInfo.ext_info = new CsExtInfo();
		csInfo.ext_info.req_get_union_pos = p;
		return SocketWrapper.Instance.SendData(csInfo);
	}

	/// <summary>
	/// 更新联盟的邀请玩家列表
	/// </summary>
	public void updateSentInviteOfAlliance(int userID, bool isRemove) {
		// Requires union_data to be non-null. Duplicates are skipped on add, and
		// ON_ALLIANCE_INVITE_LIST_CHANGE fires with userID even when nothing changed.
		List<int> unionList = LoginService.Instance.loginInfo.union_data.invite_id_list;

		if (isRemove) {
			unionList.Remove(userID);
		} else if (unionList.IndexOf(userID) == -1) {
			unionList.Add(userID);
		}

		this.dispatchEvent(ON_ALLIANCE_INVITE_LIST_CHANGE, userID);
	}

	/// <summary>
	/// 更新联盟的申请玩家列表
	/// </summary>
	public void updateUsreApplyOfAlliance(int userID, bool isRemove) {
		// Requires union_data to be non-null. Same add/remove rules as above, but the event
		// carries no argument.
		List<int> unionList = LoginService.Instance.loginInfo.union_data.join_id_list;

		if (isRemove) {
			unionList.Remove(userID);
		} else if (unionList.IndexOf(userID) == -1) {
			unionList.Add(userID);
		}

		this.dispatchEvent(ON_ALLIANCE_APPLY_LIST_CHANGE);
	}

	/// <summary>
	/// 修改联盟公告
	/// </summary>
	public uint reqChangeAllianceNotice(string noc) {
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqChangeUnionNotice;
		info.ext_info1 = new CsExtInfo1();
		info.ext_info1.req_change_union_notice = new CmdReqChangeUnionNotice();
		// Reads union_id from union_data, so the player must be in an alliance. The reply
		// RspChangeUnionNotice writes the new notice back before ALLIANCE_NOTICE_CHANGE fires.
		info.ext_info1.req_change_union_notice.union_id = LoginService.Instance.loginInfo.union_data.union_id;
		info.ext_info1.req_change_union_notice.notice = noc;
		return SocketWrapper.Instance.SendData(info);
	}

	/// <summary>
	/// 判断玩家是否为本联盟成员
	/// </summary>
	public bool getIsAllianceMember(int uid) {
		// False both for non-members and when the player has no alliance.
		return (this.getAllianceMemberByID(uid) != null);
	}

	/// <summary>
	/// 获取联盟成员数据
	/// </summary>
	public DBUnionUser getAllianceMemberByID(int uid) {
		if (LoginService.Instance.loginInfo.union_data == null) {
			return null;
		}
		// Linear search of user_list; null when no member has that id.
		return LoginService.Instance.loginInfo.union_data.user_list.Find(delegate(DBUnionUser p) {
			return p.user_id == uid;
		});
	}

	/// <summary>
	/// 获取联盟成员简要信息
	/// </summary>
	public UserSimpleInfo getUserSimpleInfoByID(int userID, bool returnFakeWhenNull = true) {
		// A hit returns the cached object itself, so callers that edit it change the cache.
		if (_userDic.ContainsKey(userID)) {
			return this._userDic[userID];
		}

		// The placeholder is never cached. Each miss logs a warning and builds a new object, so
		// edits to it are lost.
		if (returnFakeWhenNull) {
			DebugUtil.LogWarning("getUserSimpleInfoByID无法找到" + userID + "的信息，将会回传一个假的UserSimpleInfo");
			UserSimpleInfo f = new UserSimpleInfo();
			f.uin = userID;
			f.name = "???";
			f.city_name = "???";
			f.notice = "???";
			return f;
		}

		return null;
	}

	/// <summary>
	/// 更新
	/// </summary>
	public void updateOwnPowerInUserSimpleInfo(int power) {
		if (LoginService.Instance.loginInfo.union_data == null) {
			return;
		}

		// With the default argument this never returns null. The score only sticks when the
		// player's own entry is already cached; otherwise it lands on a discarded placeholder.
		UserSimpleInfo info = this.getUserSimpleInfoByID(LoginService.Instance.userID);
		if (info != null) {
			info.score = power;
		}
	}

	/// <summary>
	/// 更新
	/// </summary>
	private void updateMyAllianceUserInfo(List<UserSimpleInfo> list) {
		// Stores each received info only if its uin belongs to a current member. Example: infos
		// for uins 5 and 8 with only 5 in user_list set _userDic[5] and dispatch the event with
		// [5]. If none match, no event fires.
		if (LoginService.Instance.loginInfo.union_data == null) {
			return;
		}

		List<int> changeIDList = new List<int>();

		int len = list.Count;
		DBUnionUser tmp;
		for (int i = 0; i < len; i++) {
			tmp = LoginService.Instance.loginInfo.union_data.user_list.Find(delegate(DBUnionUser p) {
				return (p.user_id == list[i].uin);
			});

			if (tmp != null) {
				_userDic[tmp.user_id] = list[i];
				changeIDList.Add(tmp.user_id);
			}
		}

		if (changeIDList.Count > 0) {
			this.dispatchEvent(ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE, changeIDList);
		}
	}

	/// <summary>
	/// For the alliance boss, any attack or defence entry at all counts as involvement. Anyone
	/// else, boss included when both lists are empty, must take part personally, as checked by
	/// isInvoveInMassSelf.
	/// </summary>
	public bool isInvoveInMass(int uin) {
		if (LoginService.Instance.loginInfo.union_data == null) {
			return false;
		}
		if (LoginService.Instance.loginInfo.union_data.union_boss == uin) {
			//如果是盟主，检测其他玩家的洛
			if (LoginService.Instance.loginInfo.union_data.union_attack_list.Count > 0) {
				return true;
			}
			if (LoginService.Instance.loginInfo.union_data.union_defence_list.Count > 0) {
				return true;
			}
		}

		return this.isInvoveInMassSelf(uin);
	}

	/// <summary>
	/// A user takes part when they created an entry, are its attack_user or have an army in its
	/// add_army list. Attack entries are checked first, then defence entries.
	/// </summary>
	private bool isInvoveInMassSelf(int uin) {
		if (LoginService.Instance.loginInfo.union_data == null) {
			return false;
		}

		int i = LoginService.Instance.loginInfo.union_data.union_attack_list.FindIndex(delegate(UnionAttack p) {
			if (p.create_user == uin || p.attack_user == uin || this.inAddArmy(p.add_army, uin)) {
				return true;
			} else {
				return false;
			}
		});

		if (i >= 0) {
			return true;
		}

		i = LoginService.Instance.loginInfo.union_data.union_defence_list.FindIndex(delegate(UnionAttack p) {
			if (p.create_user == uin || p.attack_user == uin || this.inAddArmy(p.add_army, uin)) {
				return true;
			} else {
				return false;
			}
		});

		if (i >= 0) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// True when any army in the list belongs to uin.
	/// </summary>
	private bool inAddArmy(List<UnionArmy> list, int uin) {
		return list.FindIndex(delegate(UnionArmy p) {
			return p.uin == uin;
		}) >= 0;
	}

	/// <summary>
	/// Most cases act only when result is 0. Local data is updated before the event fires, so
	/// listeners read the new state.
	/// </summary>
	private void onSeverMsg(CsInfo info) {
		CmdID t = info.cmd;
		switch (t) {
			case CmdID.RspCheckName://检查联盟名
				if (info.result == 0) {
					// A type outside 1 to 3 is ignored and no event fires. Any flag other than 1
					// is stored as false.
					if (info.rsp_check_name.type == 1) {
						this._allianceNameDic[info.rsp_check_name.name] = info.rsp_check_name.flag == 1 ? true : false;
						this.dispatchEvent(ON_CHECK_ALLIANCE_NAME_RESPONSE, info.rsp_check_name);
					} else if (info.rsp_check_name.type == 2) {
						this._allianceNickDic[info.rsp_check_name.name] = info.rsp_check_name.flag == 1 ? true : false;
						this.dispatchEvent(ON_CHECK_ALLIANCE_NICK_RESPONSE, info.rsp_check_name);
					} else if (info.rsp_check_name.type == 3) {
						this._userNameDic[info.rsp_check_name.name] = info.rsp_check_name.flag == 1 ? true : false;
						this.dispatchEvent(ON_CHECK_USER_NAME_RESPONSE, info.rsp_check_name);
					}
				}
				break;

			case CmdID.RspCreateUnion://创建联盟
				if (info.result == 0) {
					// Both the alliance data and the player's union_user_info are replaced by the
					// reply's copies.
					LoginService.Instance.loginInfo.union_data = info.rsp_create_union.union_data;
					LoginService.Instance.loginInfo.home_user_data.union_user_info = info.rsp_create_union.union_user;
					GetAllianceUserSimpleInfoProcess.run();

					//创建联盟完成的时候自动加入了联盟聊天的频道
					if (LoginService.hasInstance && LoginService.Instance.loginInfo != null
						&& LoginService.Instance.loginInfo.union_data != null && ChatService.hasInstance()) {
						ChatService.instance.reset(2);
					}

					//第一次创建联盟，给奖励
					if (LoginService.Instance.loginInfo.home_user_data.base_info.union_join_flag == 0) {
						GameHint.show(LM.getText("com@awardCash:", ParamConfProxy.instance.GetIntParam(
							"add_alliance_cash")), TResources.loadSprite("icon/resource/" + (int)ResourceID.Cash, "png"), 0f, true);
					}
					LoginService.Instance.loginInfo.home_user_data.base_info.union_join_flag = 1;
					this.dispatchEvent(ON_CREATE_ALLIANCE);
				}
				break;

			case CmdID.RspSearchUnion://查找联盟返回
				if (info.result == 0) {
					this.dispatchEvent(ON_SEARCH_ALLIANCE_IDS, info.rsp_search_union.union_id_list);
				}
				break;

			case CmdID.RspSearchUser://查找玩家返回
				if (info.result == 0) {
					this.dispatchEvent(ON_SEARCH_USER_IDS, info.ext_info.rsp_search_user.user_id_list);
				}
				break;

			case CmdID.RspNoticeRefuseJoin://通知玩家申请已被拒绝
				if (info.result == 0) {
					// The notice concerns either the local player, who loses the alliance from
					// their own sent list, or another user, who leaves this alliance's apply list.
					if (info.rsp_notice_refuse_join.refuse_user == LoginService.Instance.userID) {
						this.updateSentOfUser(info.rsp_notice_refuse_join.refuse_union, true);
					} else {
						this.updateUsreApplyOfAlliance(info.rsp_notice_refuse_join.refuse_user, true);
					}
				}
				break;

			case CmdID.RspNoticeRefuseInvite://通知玩家邀请已被拒绝
				if (info.result == 0) {
					// Same split as refused joins, applied to the player's invite list or the
					// alliance's pending-invite list.
					if (info.rsp_notice_refuse_invite.refuse_user == LoginService.Instance.userID) {
						this.updateInviteOfUser(info.rsp_notice_refuse_invite.refuse_union, true);
					} else {
						this.updateSentInviteOfAlliance(info.rsp_notice_refuse_invite.refuse_user, true);
					}
				}
				break;

			case CmdID.RspNoticeInvite://通知玩家被邀请或邀请被接受
				if (info.result == 0) {
					// Adds rather than removes: the player records the inviting alliance,
					// otherwise the alliance records the invited user.
					if (info.rsp_notice_invite.user_id == LoginService.Instance.userID) {
						this.updateInviteOfUser(info.rsp_notice_invite.union_id, false);
					} else {
						this.updateSentInviteOfAlliance(info.rsp_notice_invite.user_id, false);
					}
				}
				break;

			case CmdID.RspNoticeJoin://通知玩家申请已加入联盟
				if (info.result == 0) {
					// Same split: the player's sent list or the alliance's apply list gains the
					// id.
					if (info.rsp_notice_join.user_id == LoginService.Instance.userID) {
						this.updateSentOfUser(info.rsp_notice_join.union_id, false);
					} else {
						this.updateUsreApplyOfAlliance(info.rsp_notice_join.user_id, false);
					}
				}
				break;

			case CmdID.RspUnionMemberChange: //通知联盟成员发生变化
				if (info.result == 0) {
					if (LoginService.Instance.loginInfo.union_data == null) {
						// return instead of break is harmless because nothing follows the switch.
						return;
					}

					List<DBUnionUser> arr = LoginService.Instance.loginInfo.union_data.user_list;

					if (info.rsp_union_member_change == null || info.rsp_union_member_change.user_info == null) {
						DebugUtil.LogWarning("RspUnionMemberChange 传回了空的数据！！！");
						return;
					}

					int i = arr.FindIndex(delegate(DBUnionUser p) {
						return p.user_id == info.rsp_union_member_change.user_info.user_id;
					});

					//新成员加入的时候，如果有相同的申请或者邀请存在的话要清除
					if (i == -1 && info.rsp_union_member_change.type == 1) {
						this.updateSentInviteOfAlliance(info.rsp_union_member_change.user_info.user_id, true);
						this.updateUsreApplyOfAlliance(info.rsp_union_member_change.user_info.user_id, true);
					}

					// Type 1 adds or replaces a member; any other type removes it if present. Only
					// a brand-new member's simple info is pushed into the cache.
					if (info.rsp_union_member_change.type == 1) {
						if (i < 0) {
							arr.Add(info.rsp_union_member_change.user_info);
							if (info.rsp_union_member_change.simple_info != null) {
								List<UserSimpleInfo> dbg = new List<UserSimpleInfo>();
								dbg.Add(info.rsp_union_member_change.simple_info);
								this.updateMyAllianceUserInfo(dbg);
							}
						} else {
							arr[i] = info.rsp_union_member_change.user_info;
						}
					} else {
						if (i >= 0) {
							arr.RemoveAt(i);
						}
					}

					//更新我的成员数据
					UserSimpleInfo f = this.getUserSimpleInfoByID(info.rsp_union_member_change.user_info.user_id);
					if (f != null) {
						f.kill = info.rsp_union_member_change.user_info.kill_num;
						f.score = info.rsp_union_member_change.user_info.score;
						f.rank = info.rsp_union_member_change.user_info.user_level;
					}

					this.dispatchEvent(ON_ALLIANCE_MEMBER_CHANGE, info.rsp_union_member_change.user_info);
				}
				break;

			case CmdID.RspAskHelpArmyBack:
				if (info.result == 0) {
					// A successful recall takes the ally it names (revert), or every ally for 0, off
					// the local friend army list before BattleService is told.
					LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army.RemoveAll(p => info.ext_info1.rsp_ask_help_army_back.revert == 0 || p.uin == info.ext_info1.rsp_ask_help_army_back.revert);
					BattleService.Instance.onSendAllHelpArmyBack();
				}
				break;

			case CmdID.RspGetUnionList:
				if (info.result == 0) {
					// The full list reuses ON_SEARCH_ALLIANCE_IDS, so search listeners also
					// receive it.
					this.dispatchEvent(ON_SEARCH_ALLIANCE_IDS, info.ext_info1.rsp_get_union_list.union_id_list);
				}
				break;

			case CmdID.RspGetUnionSimpleInfo://请求联盟的简要信息
				if (info.result == 0) {
					this.dispatchEvent(ON_GET_ALLIANCE_SIMPLE_INFO, info.ext_info.rsp_get_union_simple_info.union_simple_info_list);
				} else {
					this.dispatchEvent(ON_GET_ALLIANCE_SIMPLE_INFO_FAIL);
				}
				break;

			case CmdID.RspUnionComplexInfo://请求联盟的详细信息
				if (info.result == 0) {
					this.dispatchEvent(ON_GET_ALLIANCE_COMPLEX_INFO, info.ext_info.rsp_union_complex_info.union_complex_info_list);
				}
				break;

			case CmdID.RspGetUserSimpleInfo://请求玩家的简易信息
				if (info.result == 0) {
					// An empty successful list fires neither the success event nor the fail event.
					// The cache is updated before listeners run.
					if (info.ext_info.rsp_get_user_simple_info.user_simplet_info_list.Count > 0) {
						this.updateMyAllianceUserInfo(info.ext_info.rsp_get_user_simple_info.user_simplet_info_list);
						this.dispatchEvent(ON_GET_USER_SIMPLE_INFO, info.ext_info.rsp_get_user_simple_info.user_simplet_info_list, info.ext_info.rsp_get_user_simple_info.trans_id);
					}
				} else {
					this.dispatchEvent(ON_GET_USER_SIMPLE_INFO_FAIL);
				}
				break;

			case CmdID.RspQuitUnion://离开联盟
				if (info.result == 0) {
					// The alliance data and friend armies are dropped, but _userDic keeps its
					// entries until reqMyAllianceUserSimpleInfo resets it.
					LoginService.Instance.loginInfo.union_data = null;
					LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army.Clear();
					this.dispatchEvent(ON_LEAVE_ALLIANCE);
				} else {
					this.dispatchEvent(ON_LEAVE_ALLIANCE_FAIL);
				}
				break;

			case CmdID.RspGetUnionPos:
				if (info.result == 0) {
					MapCityNode city = new MapCityNode();
					city.id = info.ext_info.rsp_get_union_pos.user;
					city.position = info.ext_info.rsp_get_union_pos.pos;
					this.dispatchEvent(ON_GET_ALLIANCE_POS, city);
				}
				break;

			case CmdID.RspNoticeUnionScoreChange:
				// Applied only when the player is in an alliance and the notice names that
				// alliance. union_cash is set first, then passed to LoginService.
				if (info.result == 0 && LoginService.Instance.loginInfo.union_data != null &&
					info.ext_info1.rsp_notice_union_score_change.union_id == LoginService.Instance.loginInfo.union_data.union_id) {
					LoginService.Instance.loginInfo.union_data.union_cash = info.ext_info1.rsp_notice_union_score_change.union_score;
					LoginService.Instance.updateAlliacneHonorPoint(LoginService.Instance.loginInfo.union_data.union_cash);
				}
				break;

			case CmdID.RspChangeUnionNotice:
				if (info.result == 0) {
					// Assumes union_data is still present when the reply arrives.
					LoginService.Instance.loginInfo.union_data.notice = info.ext_info1.rsp_change_union_notice.notice;
					this.dispatchEvent(ALLIANCE_NOTICE_CHANGE);
				}
				break;
		}
	}
}
