/*
 * Singleton that listens to server messages and keeps the logged-in user's completed base quest
 * ids current. On a successful mission-complete notice carrying at least one id, it appends the
 * ids to base_complete_mission, reports each to TalkingDataManager and dispatches
 * BASE_QUEST_UPDATE. The quest views use that event to redraw.
 */
using System.Collections.Generic;
using data;

public class BaseQuestService : TInstanceWithEventDispatcher<BaseQuestService>
{
    public const string BASE_QUEST_UPDATE = "BASE_QUEST_UPDATE";

    public BaseQuestService()
    {
    }

    protected override void OnInitialize()
    {
        SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(this.OnSeverMsg);
        // Marks initialisation done after the socket handler is attached.
        this.m_bIsInit = true;
    }

    protected override void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= new SocketWrapper.SeverMsgDelegate(this.OnSeverMsg);
        base.OnDispose();
    }

    private void OnSeverMsg(CsInfo pCsInfo)
    {
        if (pCsInfo.cmd == data.CmdID.RspNoticeMissionComplete && pCsInfo.result==0 &&
            LoginService.hasInstance &&
            LoginService.Instance.loginInfo.home_user_data.mission_info != null &&
            pCsInfo.ext_info1.rsp_notice_mission_complete.complete_mission.Count > 0)
        {   //收到基础任务完成消息数据为0的时候为新加入任务
            // Ids are appended without a duplicate check.
            LoginService.Instance.loginInfo.home_user_data.mission_info.base_complete_mission.AddRange(pCsInfo.ext_info1.rsp_notice_mission_complete.complete_mission);
            foreach (var item in pCsInfo.ext_info1.rsp_notice_mission_complete.complete_mission)
            {
                // 数据分析使用
                TInstance<TalkingDataManager>.GetInstance.OnBaseQuestComplete(item);
            }
            this.DispatchEvent(BaseQuestService.BASE_QUEST_UPDATE);
        }
    }
}
