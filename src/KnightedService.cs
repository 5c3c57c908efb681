/*
 * Sends title grant requests over the socket and handles the server's appointment notices.
 * OnInitialize subscribes to socket messages. Each successful notice updates the local player's
 * personal or alliance title ID when they gained or lost that title. It then shows an alert and
 * dispatches ON_KNIGHTED_CHANGE so open views rebuild their sessions.
 */
using data;

public class KnightedService : TInstanceWithEventDispatcher<KnightedService>
{
    public const string ON_KNIGHTED_CHANGE = "ON_KNIGHTED_CHANGE";

    protected override void OnInitialize()
    {
        SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(OnSeverMsg);

        m_bIsInit = true;
    }

    protected override void OnDispose()
    {
        // A new delegate wrapping the same method still unsubscribes the earlier one, because
        // delegates compare by target and method.
        SocketWrapper.Instance.OnSeverMsg -= new SocketWrapper.SeverMsgDelegate(OnSeverMsg);
        base.OnDispose();
    }

    private void OnSeverMsg(CsInfo pCsInfo)
    {
        // Other commands and any nonzero result are ignored.
        if (pCsInfo.cmd == CmdID.RspNoticeAppointed && pCsInfo.result == 0)
        {
            CmdRspNoticeAppointed pInfo = pCsInfo.ext_info.rsp_appointed as CmdRspNoticeAppointed;
            DebugUtil.Log("RspNoticeAppointed - ID : " + pInfo.title_id + " 获取 : " + pInfo.own + " 移除 : " + pInfo.kick + " 类型 : " + pInfo.type);
            int nMyUin = LoginService.Instance.loginInfo.home_user_data.base_info.uin;

            // A title ID of 0 skips the whole update, including the alert and the event.
            if (pInfo.title_id != 0)
            {
                // 类型1个人头衔
                if (pInfo.type == 1)
                {
                    if (pInfo.own == nMyUin)
                    {
                        LoginService.Instance.loginInfo.home_user_data.base_info.title_id = pInfo.title_id;
                    }
                    // This check runs after the own check, so if the same uin is both owner and
                    // kicked, the title ends up as 0.
                    if (pInfo.kick == nMyUin)
                    {
                        LoginService.Instance.loginInfo.home_user_data.base_info.title_id = 0;
                    }
                }
                // 类型2帮会头衔
                else if (pInfo.type == 2)
                {
                    if (pInfo.own == nMyUin)
                    {
                        LoginService.Instance.loginInfo.home_user_data.base_info.boss_title_id = pInfo.title_id;
                    }
                    if (pInfo.kick == nMyUin)
                    {
                        LoginService.Instance.loginInfo.home_user_data.base_info.boss_title_id = 0;
                    }
                }

                // The alert and the event fire for every type, even when the local player is
                // neither the gainer nor the loser.
                KnightedAlertView.Show(pInfo.title_id, pInfo.own, pInfo.kick);
                DispatchEvent(ON_KNIGHTED_CHANGE, pInfo);
                // 如果是要塞霸主  立即刷新列表
                if (pInfo.title_id == 998)
                {
                    BattleService.Instance.reqKings();
                }
            }
        }
    }

    /// <summary>
    /// 请求册封
    /// </summary>
    public uint Knighted(int nTargetID, KnightedVO pKnightedVO)
    {
        // Config type 3 maps to request type 2, and every other type maps to 1. For example, nType
        // 1 sends type 1.
        int nType = pKnightedVO.nType == 3 ? 2 : 1;
        return Knighted(nTargetID, nType, pKnightedVO.nID);
    }

    /// <summary>
    /// 请求册封接口
    /// </summary>
    public uint Knighted(int nTargetID, int nType, int nKnightedID)
    {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.ext_info = new CsExtInfo();
        pCsInfo.cmd = CmdID.ReqAppointed;

        CmdReqAppointed pSendInfo = new CmdReqAppointed();
        pSendInfo.type = nType;						
        pSendInfo.own = nTargetID;						
        pSendInfo.title_id = nKnightedID;				
        // The server comes from the current KnightedSession, so a session should be open before
        // calling. The method returns SendData's result.
        pSendInfo.k = TInstanceWithEventDispatcher<KnightedSession>.GetInstance.nServerID;	
        pCsInfo.ext_info.req_appointed = pSendInfo;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }
}
