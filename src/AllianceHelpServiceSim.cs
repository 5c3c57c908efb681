/*
 * Builds fixed replies for the two alliance help requests. Both are answered as
 * RspUnionSpeedListChange, so they go through the single branch of AllianceHelpService.onSeverMsg.
 * getDelay returns 1 to the ServiceSim base.
 */
using UnityEngine;
using data;

class AllianceHelpServiceSim : ServiceSim {
    public AllianceHelpServiceSim(System.Action<data.CsInfo> callBack, data.CsInfo info) : base(callBack, info) {

	}

	protected override float getDelay() {
        return 1f;
	}

	protected override void getRspInfo(data.CsInfo reqInfo, data.CsInfo rspInfo) {
		switch (reqInfo.cmd) {
            case data.CmdID.ReqUnionSpeed: {
				rspInfo.cmd = data.CmdID.RspUnionSpeedListChange;
				rspInfo.rsp_union_speed_list_change = new CmdRspUnionSpeedListChange();
				// One change entry per helped request. Each has type 1 (add or update), inst 1 and
				// a helper list holding only user 1; the requester uin is copied from the request.
				for (int i = 0; i < reqInfo.req_union_speed.union_help_inst_list.Count; i++) {
					data.CSUnionSpeedInfo item = reqInfo.req_union_speed.union_help_inst_list[i];
                    data.UnionSpeedChangeInfo info = new UnionSpeedChangeInfo();
                    info.type = 1;
                    info.helpInfo = new UnionHelpInfo();
                    info.helpInfo.uin = item.uin;
                    info.helpInfo.max_num = 20;
                    info.helpInfo.uin_list.Add(1);
                    info.helpInfo.id = 1001;
                    info.helpInfo.inst = 1;
                    info.helpInfo.type = 1;
                    rspInfo.rsp_union_speed_list_change.change_info_list.Add(info);
				}
                break;
            }
            case data.CmdID.ReqUnionNeedSpeed: {
                rspInfo.cmd = data.CmdID.RspUnionSpeedListChange;
                rspInfo.rsp_union_speed_list_change = new CmdRspUnionSpeedListChange();
                data.UnionSpeedChangeInfo info = new UnionSpeedChangeInfo();
                // The change type comes from the requested help type, and the requester uin from
                // the requested id. A ReqUnionNeedSpeed with type 2 therefore arrives as a
                // removal, because onSeverMsg treats only type 1 as an add.
                info.type = reqInfo.req_union_need_speed.type;
                info.helpInfo = new UnionHelpInfo();
                info.helpInfo.uin = reqInfo.req_union_need_speed.id;
                info.helpInfo.max_num = 20;
                info.helpInfo.uin_list.Add(1);
                info.helpInfo.inst = 1; 
                info.helpInfo.id = 1;
                info.helpInfo.type = 1;
                rspInfo.rsp_union_speed_list_change.change_info_list.Add(info);
                break;
            }
			default:
                break;
		}
	}
}
