/*
 * Lazily created singleton that sends alliance-management requests over SocketWrapper and turns
 * the server's replies into events or login-state updates. Each request method builds a CsInfo
 * with a command id and payload, and returns the uint that SendData gives back. The constructor
 * subscribes onSeverMsg to server messages, so replies are handled only once the instance exists.
 * hasInstance checks for that without creating it. ALManageServiceSim produces canned replies for
 * some of these commands after a 0.5 s delay.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using data;

public class ALManageService : TEventDispatcher
{
    public const string ALCAJ_CHANGE_SUCCESS = "ALCAJ_CHANGE_SUCCESS";
    public const string AL_LEADER_CHANGE = "AL_LEADER_CHANGE";

    public const string AL_UNION_INFO_CHANGE = "AL_UNION_INFO_CHANGE"; //联盟信息改变 通知  

    public const string RSP_UNION_RANK_SUCCESS = "RSP_UNION_RANK_SUCCESS";
    public const string RSP_CHANGE_UNION_NAME_SUCCESS = "RSP_CHANGE_UNION_NAME_SUCCESS";
    private static ALManageService _instance;
    /// <summary>
    /// Created on first access; creating it also hooks up onSeverMsg.
    /// </summary>
    public static ALManageService instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ALManageService();
            }
            return _instance;
        }
    }
    public static bool hasInstance()
    {
        return _instance != null;
    }

    public ALManageService()
    {
        SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
    }
    /// <summary>
    /// 切换自由加入和审核加入
    /// </summary>
    /// <returns></returns>
    public uint reqChangeOpenUnion()
    {
        // For this command the payload sits under ext_info, while cancel, quit and change-leader
        // put theirs on CsInfo directly.
        CsInfo csinfo = new CsInfo();
        csinfo.cmd = CmdID.ReqOpenUnion;
        csinfo.ext_info = new CsExtInfo();
        csinfo.ext_info.req_open_union = new CmdReqOpenUnion();
        return SocketWrapper.Instance.SendData(csinfo);
    }

    /// <summary>
    /// 解散联盟
    /// </summary>
    /// <returns></returns>
    public uint reqCancelUnion()
    {
        CsInfo csinfo = new CsInfo();
        csinfo.cmd = CmdID.ReqCancelUnion;
        csinfo.req_cancel_union = new CmdReqCancelUnion();
        return SocketWrapper.Instance.SendData(csinfo);
    }


    /// <summary>
    /// Sends a quit-union request with an empty payload and returns the value from SendData.
    /// </summary>
    public uint reqQuitUnion()
    {
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqQuitUnion;
        info.req_quit_union = new CmdReqQuitUnion();
        return SocketWrapper.Instance.SendData(info);
    }
    /// <summary>
    /// 改变联盟盟主
    /// </summary>
    /// <param name="id"></param>
    public uint reqChangeLeader(int id)
    {
        CsInfo csinfo = new CsInfo();
        csinfo.cmd = CmdID.ReqChangeLeader;
        csinfo.req_change_leader = new CmdReqChangeLeader();
        csinfo.req_change_leader.new_leader = id;

        return SocketWrapper.Instance.SendData(csinfo);
    }
    /// <summary>
    /// 改变联盟信息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="param"></param>
    public uint reqChangeUnionSimpleData(int type, System.Object param)
    {
        CsInfo csinfo = new CsInfo();
        csinfo.cmd = CmdID.ReqChangeUnionInfo;
        csinfo.ext_info = new CsExtInfo();
        csinfo.ext_info.req_change_union_info = new CmdReqChangeUnionInfo();
        csinfo.ext_info.req_change_union_info.type = type;
        // A string goes into info. Any other value must be a boxed int, because unboxing it to int
        // throws InvalidCastException for other types and NullReferenceException for null.
        if (param is string)
        {
            csinfo.ext_info.req_change_union_info.info = param.ToString();
        }
        else
        {
            csinfo.ext_info.req_change_union_info.param = (int)param;
        }
        return SocketWrapper.Instance.SendData(csinfo);
    }

    public uint reqAllUnionRank()
    {
        return 0;
    }
    /// <summary>
    /// 修改联盟名称和简称
    /// </summary>
    /// <param name="strArr"></param>
    /// <returns></returns>
    public uint reqChangeUnionName(string[] strArr)
    {
        CsInfo csinfo = new CsInfo();
        csinfo.cmd = CmdID.ReqChangeUnionName;
        csinfo.ext_info = new CsExtInfo();
        csinfo.ext_info.req_change_union_name = new CmdReqChangeUnionName();
        // strArr[0] is the new name and strArr[1] the new nick; an array with fewer than two
        // elements throws IndexOutOfRangeException.
        csinfo.ext_info.req_change_union_name.name = strArr[0];
        csinfo.ext_info.req_change_union_name.nick = strArr[1];
        return SocketWrapper.Instance.SendData(csinfo);
    }
    /// <summary>
    /// Acts only on replies whose result is 0; failed replies and commands not listed here are
    /// dropped silently.
    /// </summary>
    private void onSeverMsg(CsInfo info)
    {
        int type;
        switch (info.cmd)
        {
            case CmdID.RspOpenUnion:
                if (info.result == 0)
                {
                    dispatchEvent(ALCAJ_CHANGE_SUCCESS);
                }
                break;
            case CmdID.RspChangeLeader:
                if (info.result == 0)
                {
                    // Listeners receive the new leader's user id as the event data.
                    dispatchEvent(AL_LEADER_CHANGE, info.rsp_change_leader.new_leader);
                }
                break;
            case CmdID.RspNoticeUnionInfoChange:
                if (info.result == 0)
                {
                    type = info.ext_info.rsp_notice_union_info_change.type;
                    // Union-info changes are not dispatched as an event here; they are passed to
                    // LoginService together with their change type.
                    LoginService.Instance.updateSelfAllianceUnionData(type, info.ext_info.rsp_notice_union_info_change);
                }
                break;
            case CmdID.RspChangeUnionName:
                if (info.result == 0)
                {
                    Alert.Show(null, LM.getText("com@changeSuccess"));
                    // Shows the success alert first, then updates the stored name and nick,
                    // passing 0 as the first argument.
                    LoginService.Instance.updateUnionName(0, info.ext_info.rsp_change_union_name);
                }
                break;
            default:
                break;
        }
    }
}
/// <summary>
/// Simulated server for this service: it fills in a reply for each request it recognises.
/// </summary>
class ALManageServiceSim : ServiceSim
{
    private int openFlag = 0;
    public ALManageServiceSim(Action<CsInfo> callBack, CsInfo info)
        : base(callBack, info)
    {

    }

    protected override float getDelay()
    {
        // The base class waits this many seconds before delivering the reply.
        return 0.5f;
    }
    protected override void getRspInfo(data.CsInfo reqInfo, data.CsInfo rspInfo)
    {
        switch (reqInfo.cmd)
        {
            case CmdID.ReqChangeLeader:
                rspInfo.cmd = CmdID.RspChangeLeader;
                rspInfo.rsp_change_leader = new CmdRspChangeLeader();
                // Echoes back the requested leader id.
                rspInfo.rsp_change_leader.new_leader = reqInfo.req_change_leader.new_leader;
                break;
            case CmdID.ReqOpenUnion:
                rspInfo.cmd = CmdID.RspOpenUnion;
                rspInfo.ext_info = new CsExtInfo();
                rspInfo.ext_info.rsp_open_union = new CmdRspOpenUnion();
                // Replies with open_flag 1 when openFlag is 0, and 0 otherwise.
                if (openFlag == 0)
                {
                    rspInfo.ext_info.rsp_open_union.open_flag = 1;
                }
                else
                {
                    rspInfo.ext_info.rsp_open_union.open_flag = 0;
                }
                break;
            case CmdID.ReqChangeUnionInfo:
                rspInfo.cmd = CmdID.RspChangeLeader;
                break;
            default:
                break;
        }
    }
}
