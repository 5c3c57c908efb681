/*
 * Keeps the player's building list inside LoginService's login data and carries out building
 * commands with the server. The req* methods wrap a command in a CsInfo, send it through
 * SocketWrapper and return SendData's result. Replies reach onSeverMsg, which is subscribed in the
 * constructor of the lazily created singleton, and are routed by cmd to the res* handlers. On a
 * zero result, the handlers pass building records to updateBuildingBaseInfo, which first fires
 * completion events, then replaces, adds or removes the record by position, then fires
 * ON_BUILD_UPDATE. They also apply resource, progress and cash changes.
 */
using data;
using System.Collections.Generic;
using UnityEngine;

public class BuildingService : TEventDispatcher
{

    /// <summary>
    /// ON_BUILD_UPDATE is sent for each applied record with that record as payload.
    /// ON_BUILD_COMPLETE is sent for new or levelled-up records. ON_BASE_LEVEL_UPDATE carries no
    /// payload.
    /// </summary>
    public const string ON_BUILD_UPDATE = "ON_BUILD_UPDATE";
    public const string ON_BUILD_COMPLETE = "ON_BUILD_COMPLETE";
    public const string ON_BASE_LEVEL_UPDATE = "ON_BASE_LEVEL_UPDATE";


    /// <summary>
    /// Subscribes only if a SocketWrapper instance already exists at construction. Otherwise this
    /// instance receives no replies, and nothing here subscribes later.
    /// </summary>
    public BuildingService()
    {
        if (SocketWrapper.hasInstance)
        {
            SocketWrapper.Instance.OnSeverMsg +=
                new SocketWrapper.SeverMsgDelegate(onSeverMsg);
        }
    }

    static BuildingService _instance;
    /// <summary>
    /// Created on first access, and the socket subscription happens then.
    /// </summary>
    public static BuildingService instance
    {
        get
        {
            if (_instance == null)
            {

                _instance = new BuildingService();
            }
            return _instance;
        }
    }
    public static bool hasInstance()
    {
        return _instance != null;
    }

    /// <summary>
    /// Returns the list held in login data, so updateBuildingBaseInfo edits login data directly.
    /// Before login it returns a fresh empty list, and changes made to it are not kept.
    /// </summary>
    public List<BuildingBaseInfo> getBaseBuildings()
    {
        if (LoginService.Instance.loginInfo == null)
        {
            return new List<BuildingBaseInfo>();
        }
        return LoginService.Instance.loginInfo.home_user_data.building_info.building_list;
    }

    /// <summary>
    /// Wraps each record with the configuration looked up by the record's type id. The list and
    /// wrappers are new on each call, but they share the stored record objects.
    /// </summary>
    public List<BuildingVO> getBuildingList()
    {
        List<BuildingBaseInfo> list = getBaseBuildings();
        int count = list.Count;
        List<BuildingVO> ret = new List<BuildingVO>(); 
        for (int i = 0; i < count; ++i)
        {
            BuildingVO e = new BuildingVO(list[i], BuildConfProxy.instance.getBuildAdvancedVOByID(list[i].type));
            ret.Add(e);
        }

        return ret;
    }

    /// <summary>
    /// 建筑升级，新建，做调
    /// </summary>
    public void updateBuildingBaseInfo(BuildingBaseInfo data, bool checkNewBuilding = true)
    {
        // The completion check must run before the list changes, because it compares the incoming
        // record with the stored ones.
        if (checkNewBuilding)
        {
            checkNewBuiliding(data);
        }
        List<BuildingBaseInfo> list = instance.getBaseBuildings();
        // Records are matched by position. A type of 0 means the slot is empty.
        int index = list.FindIndex((BuildingBaseInfo p) => { return p.pos == data.pos; });
        if (index >= 0)
        {
            // The incoming record is stored first, and for type 0 it is then removed again. A
            // type-0 record at position 3 therefore clears position 3, and a type-0 record for an
            // unknown position adds nothing.
            list[index] = data;
            if (data.type == 0)
            {
                list.Remove(data);
            }
        }
        else
        {
            if (data.type != 0)
            {

                list.Add(data);
            }
        }
        // Fired even when nothing in the list changed.
        dispatchEvent(ON_BUILD_UPDATE, data);
    }
    /// <summary>
    /// Matches records by inst. If no stored record with that inst is outside the build status, the
    /// record counts as new. That includes the first record of a construction that has just started
    /// and a construction finishing.
    /// </summary>
    private void checkNewBuiliding(BuildingBaseInfo temp)
    {
        BuildingBaseInfo oldBuilding = getBaseBuildings().Find((BuildingBaseInfo p) => { return p.inst ==temp.inst&&p.status!=(int)BuildingStatus.build; });
        if (oldBuilding == null)
        {
            //表示新建筑
     
            dispatchEvent(ON_BUILD_COMPLETE, temp);
      
        }
        else
        {
            // Counts as an upgrade when a stored record with the same inst has a lower level. When
            // the new record is idle and its configuration has category type 1, this shows an
            // alert, writes the new level into the player's base level and fires
            // ON_BASE_LEVEL_UPDATE.
            BuildingBaseInfo building = getBaseBuildings().Find((BuildingBaseInfo p) => { return p.inst ==temp.inst&&p.level<temp.level; });
            if (building != null)
            {
                //建筑升级
                dispatchEvent(ON_BUILD_COMPLETE, temp);
                if (temp.status == (int)BuildingStatus.none && BuildConfProxy.instance.getBuildAdvancedVOByID(temp.type).type == 1)
                {
                    StrongHoldAlertView.create().initView(temp.type);
                    LoginService.Instance.loginInfo.home_user_data.base_info.level = temp.level;
                    dispatchEvent(ON_BASE_LEVEL_UPDATE);
                }
            }
        }
  

    }

    /// <summary>
    /// 获取建筑根据位置
    /// </summary>
    public BuildingBaseInfo getBuildingBaseInfoByPos(int pos)
    {
        List<BuildingBaseInfo> list = instance.getBaseBuildings();
        // Returns the first record at that position, or null if there is none.
        BuildingBaseInfo info = list.Find((BuildingBaseInfo p) => { return p.pos == pos; });
        return info;
    }
    /// <summary>
    /// 获取建筑数据根据id
    /// </summary>
    public BuildingBaseInfo getBuildingBaseInfoByID(int id)
    {
        List<BuildingBaseInfo> list = instance.getBaseBuildings();
        // Matches the record's type field, which is a configuration id, and returns the first
        // match or null.
        BuildingBaseInfo info = list.Find((BuildingBaseInfo p) => { return p.type == id; });
        return info;
    }

    public List<BuildingVO> getBuildingListByType(int nType)
    {
        List<BuildingVO> il;
        List<BuildingVO> list = getBuildingList();

        // Filters by configuration category type, not by configuration id.
        il = list.FindAll((BuildingVO pVO) => (pVO.advancedVO.type == nType));
        return il;
    }
    public BuildingVO getBuildingVOByPos(int pos)
    {
        BuildingBaseInfo info = getBuildingBaseInfoByPos(pos);
        if (info == null)
        {
            return null;
        }
        BuildingVO e = new BuildingVO(info, BuildConfProxy.instance.getBuildAdvancedVOByID(info.type));
        return e;
    }

    //////////////command////////////
    //加载建筑请求
    public uint reqGetBuilding(int pos)
    {
        List<int> posList = new List<int>() { pos };
        return reqGetBuildings(posList);
    }
    public uint reqGetBuildings(List<int> poses)
    {
        CmdReqGetBuildingList data = new CmdReqGetBuildingList();
        for (int i = 0; i < poses.Count; ++i)
        {
            data.pos_list.Add(poses[i]);
        }
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqGetBuildingList;
        info.req_get_building_list = data;
        // Returns whatever SendData returns, unchanged.
        return SocketWrapper.Instance.SendData(info);
    }


    //建造请求
    public uint reqBuildBuilding(int buildID, int pos, bool isInstant)
    {
        CmdReqBuild data = new CmdReqBuild();
        data.build_type = buildID;
        data.pos = pos;
        // quick is sent as 1 or 0. step carries the current tutorial id.
        data.quick = isInstant ? (byte)1 : (byte)0;
        data.step = TutoManager.currentTutoID;
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqBuild;
        info.req_build = data;
        return SocketWrapper.Instance.SendData(info);
    }
    //更新请求
    public uint reqUpdateBuilding(int instID, bool isInstant)
    {
        CmdReqBuildUpdate data = new CmdReqBuildUpdate();
        data.inst_id = instID;
        data.quick = isInstant ? (byte)1 : (byte)0;
        data.step = TutoManager.currentTutoID;
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqBuildUpdate;
        info.req_build_update = data;
        return SocketWrapper.Instance.SendData(info);
    }
    //取消请求
    public uint reqCancelBuild(int instID,int itemID)
    {
        CmdReqBuildCancel data = new CmdReqBuildCancel();
        data.inst_id = instID;
        data.item_id = itemID;
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqBuildCancel;
        info.req_build_cancel = data;
        return SocketWrapper.Instance.SendData(info);
    }
    //移动请求
    public uint reqMoveBuilding(int from,int to)
    {
        CmdReqBuildMove data = new CmdReqBuildMove();
        data.from_pos =from ;
        data.to_pos = to;
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqBuildMove;
        info.req_build_move = data;
        return SocketWrapper.Instance.SendData(info);
    }
    //停止建造建筑
    public uint reqStopBuilidng(int pos)
    {
        CmdReqBuildingStop data = new CmdReqBuildingStop();
        data.pos = pos;
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqBuildingStop;
        // This command goes in ext_info1 rather than a top-level field, and its reply is read from
        // ext_info1 as well.
        info.ext_info1 = new CsExtInfo1();
        info.ext_info1.req_building_stop = data;
        return SocketWrapper.Instance.SendData(info);
    }


    //处理返回协议
    private void onSeverMsg(CsInfo info)
    {
        // Every server message arrives here. Commands not listed are ignored.
        switch (info.cmd)
        {
            case CmdID.RspBuild:
                resRspBuild(info);
                break;
            case CmdID.RspBuildUpdate:
                resRspBuildUpdate(info);
                break;
            case CmdID.RspBuildCancel://取消
                resRspBuildCancel(info);
                break;
            case CmdID.RspBuildMove://移动建筑请求
                resRspBuildMove(info);
                break;
            case CmdID.RspBuildingStop://终止建造建筑
                resRspBuildingStop(info);
                break;
            case CmdID.RspGetBuildingList:
                resRspGetBuildingList(info);
                break;
            default:
                break;
        }
    }

    //加载建筑返回
    private void resRspGetBuildingList(CsInfo info)
    {
        // A non-zero result is dropped with no event.
        if (info.result != 0)
        {
            return;
        }
        else
        {
            new HandleSourceChangeInfoCommand().excute(info.rsp_get_building_list.source_change_info);
            List<BuildingBaseInfo> list = info.rsp_get_building_list.building_list;
            for (int i = 0; i < list.Count; i++)
            {
                // Each record goes through the completion check, so one reply can fire several
                // ON_BUILD_COMPLETE events.
                updateBuildingBaseInfo(list[i]);
            }
        }

    }
    //建造返回
    private void resRspBuild(CsInfo info)
    {
        if (info.result != 0)
        {
            return;
        }
        else
        {
            // The building is applied before resources, progress and cash, so ON_BUILD_UPDATE
            // listeners run before the progress entry is updated.
            updateBuildingBaseInfo(info.rsp_build.building_info);
            new HandleSourceChangeInfoCommand().excute(info.rsp_build.source_change_info);
            ProgressService.instance.updateProgressInfo(info.rsp_build.progress_info, true);
            LoginService.Instance.updateCash(info.rsp_build.cash);
        }
    }
    //更新返回
    private void resRspBuildUpdate(CsInfo info)
    {
        if (info.result != 0)
        {
            return;
        }
        else
        {
            updateBuildingBaseInfo(info.rsp_build_update.building_info);
            new HandleSourceChangeInfoCommand().excute(info.rsp_build_update.source_change_info);
            ProgressService.instance.updateProgressInfo(info.rsp_build_update.progress_info, true);
            LoginService.Instance.updateCash(info.rsp_build_update.cash);
        }
    }
    //取消返回
    private void resRspBuildCancel(CsInfo info)
    {
        if (info.result != 0)
        {
            return;
        }
        else
        {
            updateBuildingBaseInfo(info.rsp_build_cancel.building_info);
            ProgressService.instance.updateProgressInfo(info.rsp_build_cancel.progress_info, true);
            LoginService.Instance.updateCash(info.rsp_build_cancel.cash);
            // A cancel also returns the item count to the pack. The resource change is applied
            // only when present.
            TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(info.rsp_build_cancel.item_id, info.rsp_build_cancel.item_num);
            if (info.rsp_build_cancel.source_change_info != null)
            {
                LoginService.Instance.updateSource(info.rsp_build_cancel.source_change_info);
            }
        }
    }
    //移动建筑返回
    private void resRspBuildMove(CsInfo info)
    {
        if (info.result != 0)
        {
            return;
        }
        // Either side of a move may be missing. The completion check is skipped so a move never
        // fires completion events.
        if (info.rsp_build_move.from_building_info != null)
        {
            updateBuildingBaseInfo(info.rsp_build_move.from_building_info, false);
        }
        if (info.rsp_build_move.to_building_info != null)
        {
            updateBuildingBaseInfo(info.rsp_build_move.to_building_info, false);
        }
    }
    //终止建造建筑返回
    private void resRspBuildingStop(CsInfo info)
    {
        if (info.result != 0)
        {
            return;
        }
        // Stopping a construction touches only resources and the progress list; the building list
        // is left as is here.
        new HandleSourceChangeInfoCommand().excute(info.ext_info1.rsp_building_stop.source_change_info);
        ProgressService.instance.updateProgressInfo(info.ext_info1.rsp_building_stop.del_progress, true);
    }
}
