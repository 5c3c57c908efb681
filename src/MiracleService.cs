/*
 * Singleton that sends center-data and boss-user-data requests through SocketWrapper and turns
 * their responses into success or failure events. Creating the instance subscribes onSeverMsg to
 * every server message, so responses are matched by command id, not by the value SendData returns.
 * A result of 0 means success and the payload goes out with the event; any other result dispatches
 * the fail event without data.
 */
using UnityEngine;
using data;

public class MiracleService : TEventDispatcher
{
    public const string ON_GET_MIRACLE_INFO = "ON_GET_MIRACLE_INFO";
    public const string ON_GET_MIRACLE_INFO_FAIL = "ON_GET_MIRACLE_INFO_FAIL";

    public const string ON_GET_BOSS_USER_DATA_SUCCESS = "ON_GET_BOSS_USER_DATA_SUCCESS";
    public const string ON_GET_BOSS_USER_DATA_FAIL = "ON_GET_BOSS_USER_DATA_FAIL";
    private static MiracleService _instance;
    public MiracleService()
    {
        // Subscribing in the constructor means listeners only get responses once Instance has been
        // touched before the reply arrives.
        SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
    }
    public static MiracleService Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MiracleService();
            }
            return _instance;
        }
    }

    /// <summary>
    /// k is the only request field; the return value is whatever SendData returns.
    /// </summary>
    public uint reqMiracleInfo(int k)
    {
        CmdReqGetCenterData param = new CmdReqGetCenterData();
		param.k = k;
        // 公共参数
        CsInfo sendInfo = new CsInfo();
        sendInfo.cmd = CmdID.ReqGetCenterData;
        sendInfo.ext_info = new CsExtInfo();
        sendInfo.ext_info.req_get_center_data = param;
        return SocketWrapper.Instance.SendData(sendInfo);
    }

    /// <summary>
    /// The request body is empty; only the command id tells the server what is wanted.
    /// </summary>
    public uint reqGetBossUserData()
    {
        CmdReqGetBossUserData param = new CmdReqGetBossUserData();
        // 公共参数
        CsInfo sendInfo = new CsInfo();
        sendInfo.cmd = CmdID.ReqGetBossUserData;
        sendInfo.ext_info = new CsExtInfo();
        sendInfo.ext_info.req_get_boss_user_data = param;
        return SocketWrapper.Instance.SendData(sendInfo);
    }
    private void onSeverMsg(CsInfo info)
    {
        // Commands other than the two responses are ignored.
        switch (info.cmd)
        {
            case CmdID.RspGetCenterData:
                // Payload is read only on success, so failed responses need no ext_info.
                if (info.result == 0)
                {
                    dispatchEvent(ON_GET_MIRACLE_INFO, info.ext_info.rsp_get_center_data.center_data);
                }
                else
                {
                    dispatchEvent(ON_GET_MIRACLE_INFO_FAIL);
                }
                break;
            case CmdID.RspGetBossUserData:
                if (info.result == 0)
                {
                    dispatchEvent(ON_GET_BOSS_USER_DATA_SUCCESS, info.ext_info.rsp_get_boss_user_data.boss_user_data);
                }
                else
                {
                    dispatchEvent(ON_GET_BOSS_USER_DATA_FAIL);
                }
                break;
        }
    }
}
