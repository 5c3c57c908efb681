/*
 * Keeps the player's VIP state in step with the server. It sends point, time and info requests
 * over the socket. In onSeverMsg it turns each matching response into an update of the login data
 * followed by RSP_VIP_INFO_SUCCESS, or into a failure event. OnInitialize subscribes to server
 * messages and OnDispose unsubscribes. isInVIP and getEnableVIPLevel read the stored vip_info to
 * decide whether the VIP level currently counts.
 */
using UnityEngine;
using data;

public class VIPService : TInstanceWithEventDispatcher<VIPService>
{
    /// <summary>
    /// Dispatched after each successful update, with the new DBVipInfo as event data; VIPQuickView
    /// reads it from e.data.
    /// </summary>
    public const string RSP_VIP_INFO_SUCCESS = "RSP_VIP_INFO_SUCCESS";
    public const string REQ_ADD_VIP_POINT_FAIL = "REQ_ADD_VIP_POINT_FAIL";
    public const string REQ_ADD_VIP_TIME_FAIL = "REQ_ADD_VIP_TIME_FAIL";
    public const string RSP_WHETHER_IN_VIP_SUCCESS = "RSP_WHETHER_IN_VIP_SUCCESS";
    public const string RSP_WHETHER_IN_VIP_FAIL = "RSP_WHETHER_IN_VIP_FAIL";

    private Sprite vipSprite;
    /// <summary>
    /// True only if vip info exists, total_time is positive and time is left, where time left is
    /// total_time minus the time since begin_time; e.g. total 3600, begin 1000 and server time 2000
    /// leave 2600.
    /// </summary>
    public bool isInVIP
    {
        get
        {
            if (LoginService.Instance.loginInfo.home_user_data.vip_info == null)
                return false;
            if (LoginService.Instance.loginInfo.home_user_data.vip_info.total_time <= 0)
                return false;
            if ((int)LoginService.Instance.loginInfo.home_user_data.vip_info.total_time -
                (LoginService.Instance.serverTime - LoginService.Instance.loginInfo.home_user_data.vip_info.begin_time) <= 0)
                return false;

            return true;
        }
    }

    protected override void OnInitialize()
    {
        SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
        m_bIsInit = true;
    }

    protected override void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= onSeverMsg;
        base.OnDispose();
    }

    /// <summary>
    /// Each request method returns the value of SocketWrapper.SendData, and the reply arrives later
    /// in onSeverMsg as the matching response command.
    /// </summary>
    public uint reqAddVIPPoint(int itemId)
    {
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqAddVipPoints;

        info.ext_info1         = new CsExtInfo1();
        info.ext_info1.req_add_vip_points = new CmdReqAddVipPoints();
        info.ext_info1.req_add_vip_points.item_id = itemId;

        return SocketWrapper.Instance.SendData(info);
    }

    public uint reqAddVIPTime(int itemId)
    {
        CsInfo info     = new CsInfo();
        info.cmd        = CmdID.ReqVipOn;

        info.ext_info1  = new CsExtInfo1();
        info.ext_info1.req_vip_on = new CmdReqVipOn();
        info.ext_info1.req_vip_on.item_id = itemId;

        return SocketWrapper.Instance.SendData(info);
    }

    public uint reqVIPWhetherInTime()
    {
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqGetVipInfo;

        info.ext_info1 = new CsExtInfo1();
        info.ext_info1.req_get_vip_info = new CmdReqGetVipInfo();
        info.ext_info1.req_get_vip_info.uin = LoginService.Instance.userID;

        return SocketWrapper.Instance.SendData(info);
    }

    public void updateVIPInfo(DBVipInfo info)
    {
        DBVipInfo oldInfo = LoginService.Instance.loginInfo.home_user_data.vip_info;
        // Compares against the stored info before it is overwritten; with no stored info, any
        // level above 0 counts as a rise and triggers a VIP mission quest request.
        if (info.vip_level > (oldInfo == null ? 0 : oldInfo.vip_level))
        {
            QuestService.instance.reqQuest(MissionKind.VIP_MISSION, 0);
        }
        LoginService.Instance.loginInfo.home_user_data.vip_info = info;

        DispatchEvent(RSP_VIP_INFO_SUCCESS, info);
    }

    /// <summary>
    /// Unlike the DBVipInfo overload, this one neither compares levels nor requests quests;
    /// onSeverMsg does the level check before calling it.
    /// </summary>
    public void updateVIPInfo(CmdRspAddVipPoints info)
    {
        //仓库同步
        PackService.GetInstance.SetUserItemCount(info.item_info);
        //vip数据同步
        LoginService.Instance.loginInfo.home_user_data.vip_info = info.vip_info;

        DispatchEvent(RSP_VIP_INFO_SUCCESS, info.vip_info);

        vipSprite = TResources.loadSprite("icon/vip/vip", "png");
        GameHint.show(LM.getText("com@VipPointAddSuccess"), vipSprite);
    }

    /// <summary>
    /// Same steps as the point overload but with a different hint; onSeverMsg requests the VIP
    /// mission quest after this returns.
    /// </summary>
    public void updateVIPInfo(CmdRspVipOn info)
    {
        //仓库同步
        PackService.GetInstance.SetUserItemCount(info.item_info);
        //vip数据同步
        LoginService.Instance.loginInfo.home_user_data.vip_info = info.vip_info;

        DispatchEvent(RSP_VIP_INFO_SUCCESS, info.vip_info);

        vipSprite = TResources.loadSprite("icon/vip/vip", "png");
        GameHint.show(LM.getText("com@VipTimeAddSuccess"), vipSprite);
    }

    /// <summary>
    /// Copies the five resource recover values and speed percents from the response into
    /// city_count; nothing is dispatched here, so views that show them must read city_count again.
    /// </summary>
    public void updateSourceBuffWithVip(SourceChangeInfo scinfo)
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
    }

    /// <summary>
    /// Returns 0 when there is no info or the VIP time has run out, so an expired VIP counts as
    /// level 0 even though vip_level is kept.
    /// </summary>
    public int getEnableVIPLevel()
    {
        if (LoginService.Instance.loginInfo.home_user_data.vip_info == null)
            return 0;
        if (!isInVIP)
            return 0;

        return LoginService.Instance.loginInfo.home_user_data.vip_info.vip_level;
    }

    private void onSeverMsg(CsInfo info)
    {
        switch (info.cmd)
        {
            case CmdID.RspAddVipPoints:
                if (info.result == 0)
                {
                    // The old level must be read before updateVIPInfo replaces vip_info; a rise
                    // opens StrongHoldAlertView with the new level's VIPVO.
                    DBVipInfo oldInfo = LoginService.Instance.loginInfo.home_user_data.vip_info;
                    if (info.ext_info1.rsp_add_vip_points.vip_info.vip_level > (oldInfo == null ? 0 : oldInfo.vip_level))
                    {
                        VIPVO vo = VIPProxy.instance.getVIPVOByLevel(info.ext_info1.rsp_add_vip_points.vip_info.vip_level);
                        StrongHoldAlertView.create().initView(vo);
                    }
                    updateVIPInfo(info.ext_info1.rsp_add_vip_points);
                    updateSourceBuffWithVip(info.ext_info1.rsp_add_vip_points.source_change_info);
                }
                else
                {
                    DispatchEvent(REQ_ADD_VIP_POINT_FAIL);
                }
                break;
            
            case CmdID.RspVipOn:
                if (info.result == 0)
                {
                    updateVIPInfo(info.ext_info1.rsp_vip_on);
                    updateSourceBuffWithVip(info.ext_info1.rsp_vip_on.source_change_info);
                    // Activating VIP time re-requests VIP missions with no level check.
                    QuestService.instance.reqQuest(MissionKind.VIP_MISSION, 0);
                }
                else
                {
                    DispatchEvent(REQ_ADD_VIP_TIME_FAIL);
                }
                break;

            case CmdID.RspGetVipInfo:
                if (info.result == 0)
                {
                    updateVIPInfo(info.ext_info1.rsp_get_vip_info.vip_info);
                    updateSourceBuffWithVip(info.ext_info1.rsp_get_vip_info.source_change_info);
                }
                else
                {
                    // A failed info request also dispatches REQ_ADD_VIP_TIME_FAIL, so listeners of
                    // that event receive both kinds of failure.
                    DispatchEvent(REQ_ADD_VIP_TIME_FAIL);
                }
                break;
        }
    }

}
