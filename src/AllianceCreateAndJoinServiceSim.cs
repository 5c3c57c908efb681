/*
 * Fills a response CsInfo from a request CsInfo with fixed content for alliance search, alliance
 * info, user search, user info and alliance creation commands. The ServiceSim base drives it
 * through the getDelay and getRspInfo overrides. Each handled request command is mapped to its
 * matching response command. Any other command leaves rspInfo untouched.
 */
using UnityEngine;

class AllianceCreateAndJoinServiceSim : ServiceSim {
	public AllianceCreateAndJoinServiceSim(System.Action<data.CsInfo> callBack, data.CsInfo info) : base(callBack, info) {

	}

	protected override float getDelay() {
		return 1.5f;
	}

	/// <summary>
	/// Search results are written to rsp_search_union directly. The alliance info, user search and
	/// user info results go under a freshly created ext_info.
	/// </summary>
	protected override void getRspInfo(data.CsInfo reqInfo, data.CsInfo rspInfo) {
		switch(reqInfo.cmd) {
		case data.CmdID.ReqSearchUnion:
			rspInfo.cmd = data.CmdID.RspSearchUnion;
			rspInfo.rsp_search_union = new data.CmdRspSearchUnion();
			// Always answers with ids 1 to 55 inclusive, whatever the request holds, so the
			// receiving list sees 55 entries.
			for (int i = 1; i <= 55; i++) {
				rspInfo.rsp_search_union.union_id_list.Add(i);
			}
			break;
		case data.CmdID.ReqGetUnionSimpleInfo:
			rspInfo.cmd = data.CmdID.RspGetUnionSimpleInfo;
			rspInfo.ext_info = new data.CsExtInfo();
			rspInfo.ext_info.rsp_get_union_simple_info = new data.CmdRspGetUnionSimpleInfo();
			// One entry per requested id, in request order. Only the name is built from the id (id
			// 7 gives unionName7); every other field gets the same fixed value.
			for (int i = 0; i < reqInfo.ext_info.req_get_union_simple_info.union_id_list.Count; i++) {
				int unionID = reqInfo.ext_info.req_get_union_simple_info.union_id_list[i];
				data.UnionSimpleInfo obj = new data.UnionSimpleInfo();
				obj.union_id = unionID;
				obj.union_name = "unionName" + unionID;
				obj.union_pic = 2;
				obj.word = 1;
				obj.union_score = 1000;
				obj.union_nick = "XDX";
				obj.union_member_num = 55;
				obj.union_boss_name = "TestBoss";
				obj.notice = "你他妈的来打我啊，这个是测试的要足够长，哇哈哈哈哈哈哈哈  结束了么  哈哈哈哈哈 还没有";
				obj.gift_score = 888;
				obj.union_kill_num = 99;
				rspInfo.ext_info.rsp_get_union_simple_info.union_simple_info_list.Add(obj);
			}
			break;
		case data.CmdID.ReqSearchUser:
			rspInfo.cmd = data.CmdID.RspSearchUser;
			rspInfo.ext_info = new data.CsExtInfo();
			rspInfo.ext_info.rsp_search_user = new data.CmdRspSearchUser();
			for (int i = 1; i <= 55; i++) {
				rspInfo.ext_info.rsp_search_user.user_id_list.Add(i);
			}
			break;
		case data.CmdID.ReqGetUserSimpleInfo:
			rspInfo.cmd = data.CmdID.RspGetUserSimpleInfo;
			rspInfo.ext_info = new data.CsExtInfo();
			rspInfo.ext_info.rsp_get_user_simple_info = new data.CmdRspGetUserSimpleInfo();

			// Each requested uin is copied into uin, union_id and hero_id, so uin 12 yields name
			// userName12 with union 12 and hero 12.
			for (int i = 0; i < reqInfo.ext_info.req_get_user_simple_info.uin_list.Count; i++) {
				data.UserSimpleInfo obj = new data.UserSimpleInfo();
				obj.kill = 11;
				int uid = reqInfo.ext_info.req_get_user_simple_info.uin_list[i];
				obj.name = "userName" + uid;
				obj.score = 1000;
				obj.totalReinforce = 500;
				obj.uin = uid;
				obj.union_id = uid;
				obj.hero_id = uid;
				obj.notice = "你他妈的来打我啊，这个是测试的要足够长，哇哈哈哈哈哈哈哈  结束了么  哈哈哈哈哈 还没有";
				rspInfo.ext_info.rsp_get_user_simple_info.user_simplet_info_list.Add(obj);
			}
			break;
		case data.CmdID.ReqCreateUnion:
			rspInfo.cmd = data.CmdID.RspCreateUnion;
			// Union data and union user data are created empty, so receivers see default field
			// values.
			rspInfo.rsp_create_union = new data.CmdRspCreateUnion();
			rspInfo.rsp_create_union.union_data = new data.DBUnionData();
			rspInfo.rsp_create_union.union_user = new data.DBUnionUserData();
			break;
		default:
			break;
		}
	}
}
