/*
 * Provides a singleton client service for alliance comments that builds get and send requests over
 * SocketWrapper and turns the replies into events. The constructor subscribes to server messages.
 * A successful fetch for the player's own alliance writes the comment count into both
 * union_data.speak_num and union_user_info.speak_num, and the read and unread getters compare
 * those two counters.
 */
using data;
using UnityEngine;


public class AllianceReviewService : TEventDispatcher
{
    private static AllianceReviewService m_pInstance;

    //留言数量改变
    public const string ON_REVIEW_NUM_CHANGE = "ON_REVIEW_NUM_CHANGE";

    //获取联盟留言成功
    public const string ON_GET_ALLIANCE_REVIEW_SUCCESS = "ON_GET_ALLIANCE_REVIEW_SUCCESS";

    //获取联盟留言失败
    public const string ON_GET_ALLIANCE_REVIEW_FAIL = "ON_GET_ALLIANCE_REVIEW_FAIL";

    //发送联盟留言成功
    public const string ON_SEND_ALLIANCE_MESSAGE_SUCCESS = "ON_SEND_ALLIANCE_MESSAGE_SUCCESS";

    //发送联盟留言失败
    public const string ON_SEND_ALLIANCE_MESSAGE_FAIL = "ON_SEND_ALLIANCE_MESSAGE_FAIL";

    public AllianceReviewService()
    {
        // Every instance listens to all server messages and filters them by cmd in OnSeverMsg.
        SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(OnSeverMsg);
    }

    public static AllianceReviewService GetInstance
    {
        get
        {
            // Created on first access.
            if (m_pInstance == null)
            {
                m_pInstance = new AllianceReviewService();
            }

            return m_pInstance;
        }
    }

    /// <summary>
    /// Lets callers check for the service without creating it, since creating it subscribes to the
    /// socket.
    /// </summary>
    public static bool HasInstance
    {
        get
        {
            return m_pInstance != null;
        }
    }

    private void OnSeverMsg(CsInfo pCsInfo)
    {
        if (pCsInfo.cmd == CmdID.RspGetUnionComment)
        {
            if (pCsInfo.result == 0)
            {
                // Counts are written only when the fetched alliance is the player's own. Setting
                // both counters to the same value makes GetUneadReviewNum return 0.
                if (LoginService.Instance.loginInfo.union_data != null && LoginService.Instance.loginInfo.home_user_data.union_user_info != null && pCsInfo.ext_info.rsp_get_union_comment.union_id == LoginService.Instance.loginInfo.home_user_data.union_user_info.union_id)
                {
                    LoginService.Instance.loginInfo.union_data.speak_num = pCsInfo.ext_info.rsp_get_union_comment.union_speak_info.Count;

                    LoginService.Instance.loginInfo.home_user_data.union_user_info.speak_num = pCsInfo.ext_info.rsp_get_union_comment.union_speak_info.Count;
                }

                // The success event carries the comment list, and ON_REVIEW_NUM_CHANGE is
                // dispatched after it.
                dispatchEvent(ON_GET_ALLIANCE_REVIEW_SUCCESS, pCsInfo.ext_info.rsp_get_union_comment.union_speak_info);

                dispatchEvent(ON_REVIEW_NUM_CHANGE);
            }
            else
            {
                dispatchEvent(ON_GET_ALLIANCE_REVIEW_FAIL);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspSendUnionComment)
        {
            if (pCsInfo.result == 0)
            {
                // The send path dispatches the reply's speak info but leaves the stored counters
                // unchanged.
                dispatchEvent(ON_SEND_ALLIANCE_MESSAGE_SUCCESS, pCsInfo.ext_info.rsp_send_union_comment.union_speak_info);

                dispatchEvent(ON_REVIEW_NUM_CHANGE);
            }
            else
            {
                dispatchEvent(ON_SEND_ALLIANCE_MESSAGE_FAIL);
            }
        }
    }
    #region 请求

    public uint ReqGetAllianceReview(int nAllianceID)
    {
        CsInfo pCsInfo = new CsInfo();

        pCsInfo.ext_info = new CsExtInfo();

        pCsInfo.cmd = CmdID.ReqGetUnionComment;

        CmdReqGetUnionComment cmd = new CmdReqGetUnionComment();

        cmd.union_id = nAllianceID;

        pCsInfo.ext_info.req_get_union_comment = cmd;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    public uint ReqSendAllianceReview(int nAllianceID, string strMessage)
    {
        CsInfo pCsInfo = new CsInfo();

        pCsInfo.ext_info = new CsExtInfo();

        pCsInfo.cmd = CmdID.ReqSendUnionComment;

        CmdReqSendUnionComment cmd = new CmdReqSendUnionComment();

        cmd.to_union_id = nAllianceID;

        // The sender's own alliance id comes from GetMyAllianceUserData, which must return a value
        // here.
        cmd.from_union_id = AllianceMemberService.GetInstance.GetMyAllianceUserData().union_id;

        cmd.content = strMessage;

        pCsInfo.ext_info.req_send_union_comment = cmd;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    #endregion

    public int GetALLReviewNum()
    {
        return LoginService.Instance.loginInfo.union_data.speak_num;
    }

    public int GetReadReviewNum()
    {
        return LoginService.Instance.loginInfo.home_user_data.union_user_info.speak_num;
    }

    /// <summary>
    /// Example: 12 comments in total with 9 read gives 3 unread.
    /// </summary>
    public int GetUneadReviewNum()
    {
        return GetALLReviewNum() - GetReadReviewNum();
    }
}
