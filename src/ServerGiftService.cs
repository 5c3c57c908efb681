/*
 * Sends requests to claim a system gift and handles the server's reply. The singleton subscribes
 * to socket messages in its constructor, so the first access to Instance starts listening;
 * reqGetGift builds a CsInfo carrying the gift id and returns whatever SendData returns.
 */
using UnityEngine;

class ServerGiftService : TEventDispatcher
{
    public const string ON_GET_SYS_AWARD = "ON_GET_SYS_AWARD";

    private static ServerGiftService _instance;

    public ServerGiftService()
    {
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
    }

    public static ServerGiftService Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ServerGiftService();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Checks for an existing instance without creating one, which would also subscribe to socket
    /// messages.
    /// </summary>
    public static bool hasInstance
    {
        get
        {
            return _instance == null ? false : true;
        }
    }

    public uint reqGetGift(int id)
    {
        data.CmdReqGetSysRward vo = new data.CmdReqGetSysRward();
        vo.gift_id = id;

        data.CsInfo info = new data.CsInfo();
        info.cmd = data.CmdID.ReqGetSysRward;
        info.ext_info1 = new data.CsExtInfo1();
        info.ext_info1.req_get_sys_reward = vo;

        DebugUtil.Log("Req get sys gift");
        return SocketWrapper.Instance.SendData(info);
    }

    private void OnSeverMsg(data.CsInfo info)
    {
        switch (info.cmd)
        {
            case data.CmdID.RspGetSysRward:
                // Only a zero result with a reward payload is handled; other replies are ignored.
                if (info.result == 0 && info.ext_info1.rsp_get_sys_reward != null)
                {
                    // The stored reward info is updated and the awards processed before the event
                    // fires, so listeners see the new state.
                    LoginService.Instance.loginInfo.home_user_data.sys_reward = info.ext_info1.rsp_get_sys_reward.reward_info;
                    new HandleAwardListCommand().excute(info.ext_info1.rsp_get_sys_reward.award_list);
                    dispatchEvent(ON_GET_SYS_AWARD, info.ext_info1.rsp_get_sys_reward);
                }

                break;
        }

    }


}
