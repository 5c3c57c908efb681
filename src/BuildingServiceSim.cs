/*
 * Builds replies to building requests locally by filling response CsInfo objects with fixed data,
 * after a delay taken from getDelay, so that BuildingService's handlers can run without a server.
 * getRspInfo chooses a filler by request cmd, and most fillers copy a few request fields into
 * otherwise fixed records.
 */
using data;
using System;
using UnityEngine;

class BuildingServiceSim : ServiceSim
{
    /// <summary>
    /// Shared by all instances and incremented on each filled progress entry, so the build, update
    /// and cancel replies get distinct progress_inst values starting at 1.
    /// </summary>
    static int _progress_int = 1;
    public BuildingServiceSim(Action<CsInfo> callBack, CsInfo info)
        : base(callBack, info)
    {

    }

    protected override float getDelay()
    {
        // Given to the base class as the reply delay.
        return 0.5f; ;
    }

    protected override void getRspInfo(data.CsInfo reqInfo, data.CsInfo rspInfo)
    {
        // Unmatched commands leave rspInfo untouched. RspProgressSpeed is not among the commands
        // BuildingService.onSeverMsg handles.
        switch (reqInfo.cmd)
        {
            case CmdID.ReqBuild:
                setBuild(reqInfo, rspInfo);
                break;
            case CmdID.ReqBuildUpdate://升级的模拟
                setBuildUpdate(reqInfo, rspInfo);
                break;
            case CmdID.ReqGetBuildingList:
                setGetList(reqInfo, rspInfo);
                break;
            case CmdID.ReqBuildMove://移动建筑
                setBuildMove(reqInfo, rspInfo);
                break;
            case CmdID.ReqBuildCancel://取消
                setBuildCancel(reqInfo, rspInfo);
                break;
            case CmdID.ReqProgressSpeed://道具减速CD
                setProgressSpeed(reqInfo, rspInfo);
                break;
            default:
                break;
        }
    }

    private void setBuild(data.CsInfo reqInfo, CsInfo rspInfo)
    {
        rspInfo.cmd = data.CmdID.RspBuild;
        rspInfo.rsp_build = new CmdRspBuild();
        rspInfo.rsp_build.building_info = new BuildingBaseInfo();
        // inst is copied from build_type, so two builds of the same type get the same inst.
        rspInfo.rsp_build.building_info.inst = reqInfo.req_build.build_type;
        rspInfo.rsp_build.building_info.pos = reqInfo.req_build.pos;
        rspInfo.rsp_build.building_info.type = reqInfo.req_build.build_type;
        // Status 1 is the value these records use while construction is in progress.
        rspInfo.rsp_build.building_info.status = 1;
        rspInfo.rsp_build.progress_info = new ProgressInfo();
        rspInfo.rsp_build.progress_info.begin = (uint)LoginService.Instance.serverTime;
        rspInfo.rsp_build.progress_info.totaltime = 30;
        rspInfo.rsp_build.progress_info.type = data.ProgressType.BuildProgress;
        // The position is written as a string because BuildingVO.progressInfo parses param to find
        // the building at that position.
        rspInfo.rsp_build.progress_info.param = reqInfo.req_build.pos.ToString();
        rspInfo.rsp_build.progress_info.progress_inst = _progress_int++;
        rspInfo.rsp_build.source_change_info = new SourceChangeInfo();
        // Each of the five resources is set to 999.
        rspInfo.rsp_build.source_change_info.source1 = 999;
        rspInfo.rsp_build.source_change_info.source2 = 999;
        rspInfo.rsp_build.source_change_info.source3 = 999;
        rspInfo.rsp_build.source_change_info.source4 = 999;
        rspInfo.rsp_build.source_change_info.source5 = 999;
        rspInfo.rsp_build.source_change_info.source1_charge_time = (uint)LoginService.Instance.serverTime;
    }

    private void setBuildUpdate(data.CsInfo reqInfo, CsInfo rspInfo)
    {
        rspInfo.cmd = data.CmdID.RspBuildUpdate;
        rspInfo.rsp_build_update = new CmdRspBuildUpdate();
        rspInfo.rsp_build_update.building_info = new BuildingBaseInfo();
        rspInfo.rsp_build_update.building_info.inst = reqInfo.req_build_update.inst_id;
        // Ignores the requested position and always answers for position 3 with type 11 and status
        // 0. Level is never set.
        rspInfo.rsp_build_update.building_info.pos = 3;
        rspInfo.rsp_build_update.building_info.type = 11;
        rspInfo.rsp_build_update.building_info.status = 0;
        rspInfo.rsp_build_update.progress_info = new ProgressInfo();
        rspInfo.rsp_build_update.progress_info.begin = (uint)LoginService.Instance.serverTime;
        rspInfo.rsp_build_update.progress_info.totaltime = 5;
        rspInfo.rsp_build_update.progress_info.type = ProgressType.BuildProgress;
        rspInfo.rsp_build_update.progress_info.param = rspInfo.rsp_build_update.building_info.pos.ToString();
        rspInfo.rsp_build_update.progress_info.progress_inst = _progress_int++;
        rspInfo.rsp_build_update.source_change_info = new SourceChangeInfo();
        rspInfo.rsp_build_update.source_change_info.source1 = 999;
        rspInfo.rsp_build_update.source_change_info.source2 = 999;
        rspInfo.rsp_build_update.source_change_info.source3 = 999;
        rspInfo.rsp_build_update.source_change_info.source4 = 999;
        rspInfo.rsp_build_update.source_change_info.source5 = 999;
    }

    private void setGetList(data.CsInfo reqInfo, CsInfo rspInfo)
    {
        rspInfo.cmd = data.CmdID.RspGetBuildingList;
        rspInfo.rsp_get_building_list = new CmdRspGetBuildingList();
        BuildingBaseInfo b = new BuildingBaseInfo();
        // Only the first requested position is answered, as a type-1 idle record.
        b.inst = reqInfo.req_get_building_list.pos_list[0];
        b.pos = reqInfo.req_get_building_list.pos_list[0];
        b.status = 0;
        b.type = 1;
        rspInfo.rsp_get_building_list.building_list.Add(b);
    }

    private void setBuildMove(data.CsInfo reqInfo, CsInfo rspInfo)
    {
        rspInfo.cmd = data.CmdID.RspBuildMove;
        rspInfo.rsp_build_move = new data.CmdRspBuildMove();
        rspInfo.rsp_build_move.from_building_info = new data.BuildingBaseInfo();
        rspInfo.rsp_build_move.from_building_info.inst = reqInfo.req_build_move.from_pos;
        rspInfo.rsp_build_move.from_building_info.pos = reqInfo.req_build_move.to_pos;
        rspInfo.rsp_build_move.from_building_info.type = 1;
        rspInfo.rsp_build_move.from_building_info.status = 0;
        // Discards the from-side record built just above, so only the destination record reaches
        // BuildingService, which skips a null side.
        rspInfo.rsp_build_move.from_building_info = null;
        rspInfo.rsp_build_move.to_building_info = new data.BuildingBaseInfo();
        rspInfo.rsp_build_move.to_building_info.inst = 1;
        rspInfo.rsp_build_move.to_building_info.pos = reqInfo.req_build_move.to_pos;
        rspInfo.rsp_build_move.to_building_info.type = 11;
        rspInfo.rsp_build_move.to_building_info.status = 0;
    }

    private void setBuildCancel(data.CsInfo reqInfo, CsInfo rspInfo)
    {
        rspInfo.cmd = data.CmdID.RspBuildCancel;
        rspInfo.rsp_build_cancel = new CmdRspBuildCancel();
        rspInfo.rsp_build_cancel.building_info = new BuildingBaseInfo();
        rspInfo.rsp_build_cancel.building_info.inst = reqInfo.req_build_cancel.inst_id;
        // Type 0 at position 3 makes updateBuildingBaseInfo remove whatever sits at position 3.
        rspInfo.rsp_build_cancel.building_info.type = 0;
        rspInfo.rsp_build_cancel.building_info.pos = 3;
        rspInfo.rsp_build_cancel.progress_info = new ProgressInfo();
        rspInfo.rsp_build_cancel.progress_info.begin = (uint)LoginService.Instance.serverTime;
        rspInfo.rsp_build_cancel.progress_info.totaltime = 5;
        rspInfo.rsp_build_cancel.progress_info.type = ProgressType.BuildProgress;
        rspInfo.rsp_build_cancel.progress_info.param = "3";
        rspInfo.rsp_build_cancel.progress_info.progress_inst = _progress_int++;
    }

    private void setProgressSpeed(data.CsInfo reqInfo, CsInfo rspInfo)
    {
        rspInfo.cmd = data.CmdID.RspProgressSpeed;
        rspInfo.rsp_progress_speed = new CmdRspProgressSpeed();
        rspInfo.rsp_progress_speed.item_id = 1;
        rspInfo.rsp_progress_speed.item_num = 10;
        rspInfo.rsp_progress_speed.progress_info = new ProgressInfo();
        // Keeps the requested progress instance and answers with item 1, count 10, and a 5-unit
        // progress.
        rspInfo.rsp_progress_speed.progress_info.progress_inst = reqInfo.req_progress_speed.progress_inst_id;
        rspInfo.rsp_progress_speed.progress_info.begin = (uint)LoginService.Instance.serverTime;
        rspInfo.rsp_progress_speed.progress_info.totaltime = 5;
        rspInfo.rsp_progress_speed.progress_info.type = ProgressType.BuildProgress;
        rspInfo.rsp_progress_speed.progress_info.param = "3";
    }
}
