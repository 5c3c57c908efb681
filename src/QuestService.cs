/*
 * Keeps the client's copy of the player's day, union and VIP quest lists in sync with the server,
 * and lets the rest of the game read from it. Each req* method builds a CsInfo request, constructs
 * a QuestServiceSim with onSeverMsg as its callback, then sends the request through SocketWrapper.
 * onSeverMsg handles each response with result 0. It writes the relevant section into questData,
 * which is stored in LoginService's login info and read by the views, then raises QUEST_UPDATE
 * and, for claimed rewards, GET_QUEST_AWARD. QuestServiceSim builds a fixed response for each of
 * the four request commands.
 */
using System;
using System.Collections.Generic;
using data;

/**
 * 与后台交互的task服务
 * */
public class QuestService : TEventDispatcher
{
    /// <summary>
    /// Event names raised through dispatchEvent. The QUEST_UPDATE payload is the mission kind for
    /// list and refresh responses, and there is none for begin and reward responses.
    /// </summary>
    public const string QUEST_UPDATE = "QUEST_UPDATE";
    public const string GET_VIP_SCORE_AWARD = "GET_VIP_SCORE_AWARD";
    public const string GET_QUEST_AWARD = "GET_QUEST_AWARD";
    public const string ON_QUEST_COMPLETE_BY_CLIENT = "ON_QUEST_COMPLETE_BY_CLIENT";
    /// <summary>
    /// Created lazily by the instance getter, so the first read of instance creates the object and
    /// may subscribe it to the socket.
    /// </summary>
    private static QuestService _instance;

    /// <summary>
    /// Taken from rsp_mission.inst_id on every successful RspMission, and overwritten even when
    /// that value is 0.
    /// </summary>
    public int latestFinisheQuestID = 0;

    /// <summary>
    /// VIP score threshold. GET_VIP_SCORE_AWARD fires only when a VIP reward response moves
    /// vip_count from below this value to this value or above.
    /// </summary>
    private int maxVipScore = 100;

    /// <summary>
    /// The socket subscription happens here and nowhere else in this class, so an instance created
    /// before SocketWrapper exists is never subscribed to server messages.
    /// </summary>
    public QuestService()
    {
        if (SocketWrapper.hasInstance)
        {
            SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
        }
    }

    public static QuestService instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QuestService();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Lets callers such as OnDestroy handlers check for the singleton without creating it through
    /// the instance getter.
    /// </summary>
    public static bool hasInstance()
    {
        return _instance != null;
    }

    /*
     * 根据实例ID获取QuestVO
     */
    public QuestVO getQuestVOByInstID(int id)
    {
        // Searches day, union and VIP lists in that order, and the first match wins. So if the
        // same inst_id appears in two kinds, the day or union entry shadows the later one. Returns
        // null when no list holds the id.
        DBSpecialMission mission = null;
        mission = getQuestsByKind(MissionKind.DAY_MISSION).Find(p => p.inst_id == id);
        if (mission != null)
        {
            return new QuestVO(mission, MissionKind.DAY_MISSION);
        }
        mission = getQuestsByKind(MissionKind.UNION_MISSION).Find(p => p.inst_id == id);
        if (mission != null)
        {
            return new QuestVO(mission, MissionKind.UNION_MISSION);
        }
        mission = getQuestsByKind(MissionKind.VIP_MISSION).Find(p => p.inst_id == id);
        if (mission != null)
        {
            return new QuestVO(mission, MissionKind.VIP_MISSION);
        }
        return null;
    }

    /**
     * 根据任务类型获取任务列表
     * */
    public List<DBSpecialMission> getQuestsByKind(data.MissionKind kind)
    {
        // Base missions are kept in separate id lists (base_complete_mission and
        // base_got_mission), not as DBSpecialMission entries, so asking for them throws.
        if (kind == MissionKind.BASE_MISSION)
        {
            throw new Exception("主线任务不支持getQuestsByKind!");
        }
        // Returns the live list held inside questData, not a copy, so Find, FindAll or RemoveAt on
        // the result act on the stored data. DAY_MISSION is read from the single_mission section.
        if (kind == MissionKind.DAY_MISSION && questData.single_mission != null)
        {
            return questData.single_mission.union_mission_list;
        }
        if (kind == MissionKind.UNION_MISSION && questData.union_mission != null)
        {
            return questData.union_mission.union_mission_list;
        }
        if (kind == MissionKind.VIP_MISSION && questData.vip_mission != null)
        {
            return questData.vip_mission.union_mission_list;
        }
        // Reached for ALL_MISSION or when that section is null. The new empty list is not stored,
        // so anything added to it is lost.
        return new List<DBSpecialMission> { };
    }

    /**
     * 获取某类型的任务
     * instID：当前任务实例ID
     * */
    public uint reqQuest(data.MissionKind kind, int instID = 0)
    {
        // ALL_MISSION is only logged, and the request is still sent. QuestTypeView relies on this
        // to load every section at once.
        if (kind == MissionKind.ALL_MISSION)
        {
            DebugUtil.Log("为什么要获取所有的任务呢?");
        }
        if (kind == MissionKind.BASE_MISSION)
        {
            throw new Exception("主线任务不支持CmdReqMission!");
        }

        data.CmdReqMission req = new data.CmdReqMission();
        req.type = kind;
        req.inst_id = instID;

        data.CsInfo info = new data.CsInfo();
        info.cmd = data.CmdID.ReqMission;
        info.req_mission = req;

        // The callback is wired to the sim before the real send. The return value is whatever
        // SocketWrapper.SendData returns, passed through unchanged.
        new QuestServiceSim(this.onSeverMsg, info);

        return SocketWrapper.Instance.SendData(info);
    }

    /**
	 * 刷新某类型的任务 
	 * */
    public uint reqRefreshQuest(data.MissionKind questKind)
    {
        // Follows the same pattern as reqQuest. The response may also change an item count and the
        // player's cash, which onSeverMsg applies.
        if (questKind == MissionKind.ALL_MISSION)
        {
            DebugUtil.Log("为什么要刷新所有的任务呢?");
        }
        if (questKind == MissionKind.BASE_MISSION)
        {
            throw new Exception("主线任务不支持CmdReqMissionRefresh!");
        }

        data.CmdReqMissionRefresh req = new data.CmdReqMissionRefresh();
        req.type = questKind;

        data.CsInfo info = new data.CsInfo();
        info.cmd = data.CmdID.ReqMissionRefresh;
        info.req_mission_refresh = req;

        new QuestServiceSim(this.onSeverMsg, info);

        return SocketWrapper.Instance.SendData(info);
    }

    /**
	 * 开始一个任务
	 * */
    public uint reqStartQuest(int instID, data.MissionKind questKind)
    {
        // Only inst_id and kind are sent. The response carries progress info that makes QuestVO
        // treat the mission as started and in progress.
        if (questKind == MissionKind.BASE_MISSION)
        {
            throw new Exception("主线任务不支持ReqMissionBegin!");
        }

        data.CmdReqMissionBegin req = new data.CmdReqMissionBegin();
        req.inst_id = instID;
        req.type = questKind;

        data.CsInfo info = new data.CsInfo();
        info.cmd = data.CmdID.ReqMissionBegin;
        info.req_mission_begin = req;

        new QuestServiceSim(this.onSeverMsg, info);

        return SocketWrapper.Instance.SendData(info);
    }

    /**
	 * 领取某类型任务的奖励
	 * **/
    public uint reqAward(int questInstID, data.MissionKind questKind)
    {
        // Unlike the other requests, base missions are accepted here. Their response goes through
        // the BASE_MISSION branch of onSeverMsg.
        CmdReqMissionGift req = new CmdReqMissionGift();
        req.inst_id = questInstID;
        req.type = questKind;
        // The current tutorial step is sent with every reward claim.
        req.step = TutoManager.currentTutoID;

        data.CsInfo info = new CsInfo();
        info.cmd = data.CmdID.ReqMissionGift;
        info.req_mission_gift = req;

        new QuestServiceSim(this.onSeverMsg, info);

        return SocketWrapper.Instance.SendData(info);
    }

    /* 任务数据 */
    public DBMissionData questData
    {
        // Reads through to LoginService, so this service holds no quest data itself. It is null
        // until login info exists, and QuestTypeView treats null as needing a full fetch.
        get
        {
            if (LoginService.Instance.loginInfo == null) { return null; }
            return LoginService.Instance.loginInfo.home_user_data.mission_info;
        }
        set
        {
            // Writes straight into the login info. Every reader of home_user_data.mission_info,
            // including QuestStatusBtn, sees the change.
            LoginService.Instance.loginInfo.home_user_data.mission_info = value;
        }
    }

    /* 已完成任务数量 */
    public int finishedQusetNum
    {
        get
        {
            // Sums finished day, union and VIP quests plus completed base quests. For example, 2
            // finished day quests, 0 union, 1 VIP and 3 ids in base_complete_mission give 6. A
            // temporary QuestVO is built per entry only to evaluate hasFinished, which looks up
            // progress.
            int res = 0;
            //每日任务
            res += getQuestsByKind(MissionKind.DAY_MISSION).FindAll(p =>
            {
                QuestVO quest = new QuestVO(p, MissionKind.DAY_MISSION);
                return quest.hasFinished;
            }).Count;
            //帝国任务
            res += getQuestsByKind(MissionKind.UNION_MISSION).FindAll(p =>
            {
                QuestVO quest = new QuestVO(p, MissionKind.UNION_MISSION);
                return quest.hasFinished;
            }).Count;
            //VIP任务
            res += getQuestsByKind(MissionKind.VIP_MISSION).FindAll(p =>
            {
                QuestVO quest = new QuestVO(p, MissionKind.VIP_MISSION);
                return quest.hasFinished;
            }).Count;
            // Base quests count once they are in base_complete_mission. A reward claim moves them
            // out, which lowers this number.
            res += questData.base_complete_mission.Count;
            return res;
        }
    }

    /* 能领取的任务数量 */
    public int avialiabeQusetNum
    {
        get
        {
            // Builds one QuestTypeVO per non-base kind from the current questData and adds their
            // availableNum values.
            int roundAviable = 0;
            //每日任务
            roundAviable += new QuestTypeVO(MissionKind.DAY_MISSION, questData).availableNum;
            //帝国任务
            roundAviable += new QuestTypeVO(MissionKind.UNION_MISSION, questData).availableNum;
            //VIP任务
            roundAviable += new QuestTypeVO(MissionKind.VIP_MISSION, questData).availableNum;
            return roundAviable;
        }
    }

    /** 收到服务器回复 **/
    void onSeverMsg(CsInfo info)
    {
        // Each branch runs only when result is 0. Any other result is dropped without an event, so
        // listeners are never told about a failed request.
        switch (info.cmd)
        {
            case CmdID.RspMission:
                if (info.result == 0)
                {
                    // A full fetch replaces the whole mission_info object. A single-kind fetch
                    // replaces only its own section. For example, a DAY_MISSION response that also
                    // carries a vip_mission section leaves the stored VIP data untouched.
                    if (info.rsp_mission.type == MissionKind.ALL_MISSION)
                    {
                        // 说明是请求全部任务列表
                        questData = info.rsp_mission.mission_data;
                    }
                    if (info.rsp_mission.type == MissionKind.DAY_MISSION)
                    {
                        questData.single_mission = info.rsp_mission.mission_data.single_mission;
                    }
                    if (info.rsp_mission.type == MissionKind.UNION_MISSION)
                    {
                        questData.union_mission = info.rsp_mission.mission_data.union_mission;
                    }
                    if (info.rsp_mission.type == MissionKind.VIP_MISSION)
                    {
                        questData.vip_mission = info.rsp_mission.mission_data.vip_mission;
                    }
                    // Set for every kind of successful list response, including ALL_MISSION.
                    latestFinisheQuestID = info.rsp_mission.inst_id;
                    // 任务类型不同，收到的包是不同的
                    dispatchEvent(QUEST_UPDATE, info.rsp_mission.type);
                }
                break;
            case CmdID.RspMissionRefresh:
                if (info.result == 0)
                {
                    // For ALL_MISSION or any other kind, no section is replaced and only a warning
                    // is logged. The item, cash and event steps below still run.
                    if (info.rsp_mission_refresh.type == MissionKind.DAY_MISSION)
                    {
                        questData.single_mission = info.rsp_mission_refresh.mission_data.single_mission;
                    }
                    else if (info.rsp_mission_refresh.type == MissionKind.UNION_MISSION)
                    {
                        questData.union_mission = info.rsp_mission_refresh.mission_data.union_mission;
                    }
                    else if (info.rsp_mission_refresh.type == MissionKind.VIP_MISSION)
                    {
                        questData.vip_mission = info.rsp_mission_refresh.mission_data.vip_mission;
                    }
                    else
                    {
                        DebugUtil.LogWarning("正在刷新所有类型或帝国类型的任务？？？");
                    }
                    // 消耗道具
                    if (info.rsp_mission_refresh.item_info != null)
                    {
                        TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(
                            info.rsp_mission_refresh.item_info.item_id, info.rsp_mission_refresh.item_info.item_num);
                    }
                    LoginService.Instance.updateCash(info.rsp_mission_refresh.cash);
                    // 任务类型会有不同
                    dispatchEvent(QUEST_UPDATE, info.rsp_mission_refresh.type);
                }
                break;
            case CmdID.RspMissionBegin:
                if (info.result == 0)
                {
                    // Progress is stored before the mission section and before QUEST_UPDATE, so
                    // listeners reading QuestVO.hasFinished or isDoing already see the new
                    // progress entry.
                    ProgressService.instance.updateProgressInfo(info.rsp_mission_begin.progress_info, true);
                    if (info.rsp_mission_begin.type == MissionKind.DAY_MISSION)
                    {
                        questData.single_mission = info.rsp_mission_begin.mission_data.single_mission;
                    }
                    if (info.rsp_mission_begin.type == MissionKind.UNION_MISSION)
                    {
                        questData.union_mission = info.rsp_mission_begin.mission_data.union_mission;
                    }
                    if (info.rsp_mission_begin.type == MissionKind.VIP_MISSION)
                    {
                        questData.vip_mission = info.rsp_mission_begin.mission_data.vip_mission;
                    }
                    // No payload is sent, unlike the list and refresh branches.
                    dispatchEvent(QUEST_UPDATE);
                }
                break;
            case CmdID.RspMissionGift:
                if (info.result == 0)
                {
                    // Removing the claimed entry is what makes QuestVO.hasGotAward true for it,
                    // because that check tests for absence from the list. A missing id, where
                    // FindIndex returns -1, is ignored.
                    if (info.rsp_mission_gift.type == MissionKind.DAY_MISSION)
                    {
                        // 去掉领取的任务数据
                        int index = questData.single_mission.union_mission_list.FindIndex(p => p.inst_id == info.rsp_mission_gift.inst_id);
                        if (index >= 0)
                        {
                            questData.single_mission.union_mission_list.RemoveAt(index);
                        }
                    }
                    if (info.rsp_mission_gift.type == MissionKind.UNION_MISSION)
                    {
                        // 去掉领取的任务数据
                        int index = questData.union_mission.union_mission_list.FindIndex(p => p.inst_id == info.rsp_mission_gift.inst_id);
                        if (index >= 0)
                        {
                            questData.union_mission.union_mission_list.RemoveAt(index);
                        }
                    }
                    if (info.rsp_mission_gift.type == MissionKind.VIP_MISSION)
                    {
                        // 去掉领取的任务数据
                        int index = questData.vip_mission.union_mission_list.FindIndex(p => p.inst_id == info.rsp_mission_gift.inst_id);
                        if (index >= 0)
                        {
                            questData.vip_mission.union_mission_list.RemoveAt(index);
                        }
                        // The old count is read before it is overwritten two lines below, so this
                        // order matters. For example, a stored 90 and a response of 100 fire the
                        // event, while a stored 100 does not fire it again.
                        if (questData.vip_mission.vip_count < maxVipScore
                        && info.rsp_mission_gift.vip_count >= maxVipScore)
                        {
                            dispatchEvent(GET_VIP_SCORE_AWARD, info.rsp_mission_gift.award_list);
                        }
                        questData.vip_mission.score_begin_time = info.rsp_mission_gift.score_begin_time;
                        questData.vip_mission.vip_count = info.rsp_mission_gift.vip_count;
                    }
                    if (info.rsp_mission_gift.type == MissionKind.BASE_MISSION)
                    {
                        // Moves the id from the completed list to the claimed list, which lowers
                        // finishedQusetNum and clears the status button's finished icon once none
                        // remain.
                        questData.base_complete_mission.Remove(info.rsp_mission_gift.inst_id);
                        questData.base_got_mission.Add(info.rsp_mission_gift.inst_id);

                        TInstance<TalkingDataManager>.GetInstance.OnBaseQuestGet(
                            info.rsp_mission_gift.inst_id
                        );
                    }

                    // Awards and resource changes are applied before the events fire, so
                    // GET_QUEST_AWARD and QUEST_UPDATE listeners see updated totals.
                    new HandleAwardListCommand().excute(info.rsp_mission_gift.award_list);
                    new HandleSourceChangeInfoCommand().excute(info.rsp_mission_gift.source_change_info);
                    // 领取任务奖励会有不同
                    dispatchEvent(GET_QUEST_AWARD, info.rsp_mission_gift.award_list);
                    dispatchEvent(QUEST_UPDATE);
                }
                break;
        }
    }
}

/// <summary>
/// Supplies CsInfo responses built on the client. Each req* method constructs one with onSeverMsg
/// and the request.
/// </summary>
class QuestServiceSim : ServiceSim
{
    public QuestServiceSim(Action<CsInfo> callBack, CsInfo info) : base(callBack, info)
    {
    }

    /// <summary>
    /// Chooses the response by the request's cmd and fills rspInfo in place. Commands other than
    /// the four mission requests leave rspInfo unchanged.
    /// </summary>
    protected override void getRspInfo(CsInfo reqInfo, CsInfo rspInfo)
    {
        switch (reqInfo.cmd)
        {
            case CmdID.ReqMission:
                rspInfo.cmd = CmdID.RspMission;
                rspInfo.rsp_mission = new CmdRspMission();
                rspInfo.rsp_mission.mission_data = new DBMissionData();
                // The response kind echoes the request. onSeverMsg uses it to decide which
                // sections to copy, so for one kind only the matching section below is applied.
                rspInfo.rsp_mission.type = reqInfo.req_mission.type;

                rspInfo.rsp_mission.mission_data.single_mission = new DBSpecialMissionData();
                rspInfo.rsp_mission.mission_data.single_mission.round_begin_time =
                    (uint)(LoginService.Instance.serverTime - 9999);
                DBSpecialMission m1 = new DBSpecialMission();
                rspInfo.rsp_mission.mission_data.single_mission.union_mission_list.Add(m1);
                m1.begin_time = (uint)LoginService.Instance.serverTime;
                m1.inst_id = 1;
                m1.level = 1;
                // Mission 1 is marked started only when day missions were requested. Otherwise
                // status keeps its default value.
                if (reqInfo.req_mission.type == MissionKind.DAY_MISSION)
                {
                    m1.status = 1;
                }
                m1.use_time = 60;
                AwardInfo aI = new AwardInfo();
                m1.award_list.Add(aI);
                aI.id = 1;
                aI.param = 5;
                aI.type = AwardType.AWARD_ITEM;
                AwardInfo aJ = new AwardInfo();
                m1.award_list.Add(aJ);
                aJ.id = 1;
                aJ.param = 500;
                aJ.type = AwardType.AWARD_MISSION_SCORE;

                DBSpecialMission m2 = new DBSpecialMission();
                m2.begin_time = (uint)LoginService.Instance.serverTime;
                m2.inst_id = 2;
                m2.level = 2;
                if (reqInfo.req_mission.type == MissionKind.DAY_MISSION)
                {
                    m2.status = 0;
                }
                m2.use_time = 120;
                AwardInfo aI2 = new AwardInfo();
                m2.award_list.Add(aI2);
                aI2.id = 2;
                aI2.param = 5;
                aI2.type = AwardType.AWARD_ITEM;

                // This VIP section is applied only on an ALL_MISSION or VIP_MISSION request. Its
                // vip_count of 100 already equals maxVipScore.
                rspInfo.rsp_mission.mission_data.vip_mission = new DBVipMissionData();
                rspInfo.rsp_mission.mission_data.vip_mission.round_begin_time =
                    (uint)(LoginService.Instance.serverTime - 5555);
                rspInfo.rsp_mission.mission_data.vip_mission.vip_count = 100;
                // The same AwardInfo object is placed in both mission 2's awards and the VIP
                // section's awards.
                rspInfo.rsp_mission.mission_data.vip_mission.award_list.Add(aI2);
                rspInfo.rsp_mission.mission_data.vip_mission.score_begin_time =
                        (uint)(LoginService.Instance.serverTime - 3600);
                rspInfo.rsp_mission.mission_data.vip_mission.union_mission_list.Add(m2);
                break;
            case CmdID.ReqMissionRefresh:
                rspInfo.cmd = CmdID.RspMissionRefresh;
                rspInfo.rsp_mission_refresh = new CmdRspMissionRefresh();
                rspInfo.rsp_mission_refresh.mission_data = new DBMissionData();
                rspInfo.rsp_mission_refresh.type = reqInfo.req_mission_refresh.type;

                rspInfo.rsp_mission_refresh.mission_data.single_mission = new DBSpecialMissionData();
                rspInfo.rsp_mission_refresh.mission_data.single_mission.round_begin_time =
                    (uint)(LoginService.Instance.serverTime - 9999);
                DBSpecialMission m3 = new DBSpecialMission();
                rspInfo.rsp_mission_refresh.mission_data.single_mission.union_mission_list.Add(m3);
                m3.begin_time = (uint)LoginService.Instance.serverTime;
                m3.inst_id = 1;
                m3.level = 1;
                m3.status = 0;
                m3.use_time = 60;
                AwardInfo aI3 = new AwardInfo();
                m3.award_list.Add(aI3);
                aI3.id = 1;
                aI3.param = 5;
                aI3.type = AwardType.AWARD_ITEM;
                break;
            case CmdID.ReqMissionBegin:
                rspInfo.cmd = CmdID.RspMissionBegin;
                rspInfo.rsp_mission_begin = new CmdRspMissionBegin();
                // Always answers as day mission 1, whatever kind or id was requested.
                rspInfo.rsp_mission_begin.inst_id = 1;
                rspInfo.rsp_mission_begin.type = MissionKind.DAY_MISSION;
                rspInfo.rsp_mission_begin.progress_info = new ProgressInfo();
                rspInfo.rsp_mission_begin.progress_info.begin = (uint)LoginService.Instance.serverTime;
                rspInfo.rsp_mission_begin.progress_info.totaltime = 5;
                rspInfo.rsp_mission_begin.progress_info.type = ProgressType.DayMissionProgress;
                // param "1" matches mission inst_id 1. QuestVO.progressInfo parses param as an int
                // and compares it with inst_id, so that mission reads as in progress.
                rspInfo.rsp_mission_begin.progress_info.param = "1";
                rspInfo.rsp_mission_begin.progress_info.progress_inst = 1;
                rspInfo.rsp_mission_begin.mission_data = new DBMissionData();

                rspInfo.rsp_mission_begin.mission_data.single_mission = new DBSpecialMissionData();
                rspInfo.rsp_mission_begin.mission_data.single_mission.round_begin_time =
                    (uint)(LoginService.Instance.serverTime - 3600);
                DBSpecialMission m4 = new DBSpecialMission();
                rspInfo.rsp_mission_begin.mission_data.single_mission.union_mission_list.Add(m4);
                m4.begin_time = (uint)LoginService.Instance.serverTime;
                m4.inst_id = 1;
                m4.level = 1;
                m4.status = 1;
                m4.use_time = 60;
                AwardInfo aI4 = new AwardInfo();
                m4.award_list.Add(aI4);
                aI4.id = 1;
                aI4.param = 5;
                aI4.type = AwardType.AWARD_ITEM;
                break;
            // Always answers as a claimed day mission 1 with three awards. No VIP count is set, so
            // the VIP score event cannot fire from this response.
            case CmdID.ReqMissionGift:
                rspInfo.cmd = CmdID.RspMissionGift;
                rspInfo.rsp_mission_gift = new CmdRspMissionGift();
                rspInfo.rsp_mission_gift.source_change_info = new SourceChangeInfo();
                rspInfo.rsp_mission_gift.source_change_info.source1 = 999;
                rspInfo.rsp_mission_gift.source_change_info.source2 = 999;
                rspInfo.rsp_mission_gift.source_change_info.source3 = 999;
                rspInfo.rsp_mission_gift.source_change_info.source4 = 999;
                rspInfo.rsp_mission_gift.source_change_info.source5 = 999;
                rspInfo.rsp_mission_gift.source_change_info.source1_charge_time =
                    (uint)LoginService.Instance.serverTime;
                rspInfo.rsp_mission_gift.inst_id = 1;
                rspInfo.rsp_mission_gift.type = MissionKind.DAY_MISSION;
                AwardInfo aI5 = new AwardInfo();
                aI5.id = 1;
                aI5.param = 1000;
                aI5.type = AwardType.AWARD_MISSION_SCORE;
                AwardInfo aI6 = new AwardInfo();
                aI6.id = 2;
                aI6.param = 1000;
                aI6.type = AwardType.AWARD_ITEM;
                AwardInfo aI7 = new AwardInfo();
                aI7.id = 3;
                aI7.param = 1000;
                aI7.type = AwardType.AWARD_ITEM;
                rspInfo.rsp_mission_gift.award_list.Add(aI5);
                rspInfo.rsp_mission_gift.award_list.Add(aI6);
                rspInfo.rsp_mission_gift.award_list.Add(aI7);
                break;
        }
    }
}
