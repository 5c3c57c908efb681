/*
 * Wraps one mission entry with its kind and derives display and state values from it. Those values
 * come from VIP settings, the ProgressService list and QuestService's live lists. A quest is not
 * begun until status is 1, is in progress while a matching progress entry exists, and is finished
 * once begun with no entry left.
 */
using System.Collections.Generic;
using data;

/**
 * 任务数据
 * */
public class QuestVO
{
    public DBSpecialMission data; //DBSpecialMission，具体参考协议缓存
    public MissionKind questKind; //任务类型

    public QuestVO(DBSpecialMission d, MissionKind kind)
    {
        data = d;
        questKind = kind;
    }

    /* 是否能自动完成*/
    public bool canAutoFinish
    {
        get
        {
            // Without vip_info the answer is false. With it, day quests use autodaily and union
            // quests use autoalliance of the VIP entry for the enabled level. VIP and base quests
            // always get false.
            if (LoginService.Instance.loginInfo.home_user_data.vip_info != null)
            {
                int enableVIPLevel = TInstanceWithEventDispatcher<VIPService>.GetInstance.getEnableVIPLevel();
                VIPVO vip = VIPProxy.instance.getVIPVOByLevel(enableVIPLevel);
                if (vip == null) { return false; }
                //每日任务
                if (questKind == MissionKind.DAY_MISSION)
                {
                    return vip.autodaily == 1 && enableVIPLevel >= vip.level;
                }
                //帝国任务
                if (questKind == MissionKind.UNION_MISSION)
                {
                    return vip.autoalliance == 1 && enableVIPLevel >= vip.level;
                }
            }
            return false;
        }
    }

    /* 正在执行的任务 */
    public bool isDoing
    {
        get
        {
            return hasBegin && !hasFinished;
        }
    }

    /* 任务图标 */
    public string icon
    {
        get
        {
            if (questKind == MissionKind.BASE_MISSION)
            {
                return "icon/other/baseQuest";
            }
            if (questKind == MissionKind.DAY_MISSION)
            {
                return "icon/other/dayQuest";
            }
            if (questKind == MissionKind.UNION_MISSION)
            {
                return "icon/other/unionQuest";
            }
            if (questKind == MissionKind.VIP_MISSION)
            {
                return "icon/other/vipQuest";
            }
            return string.Empty;
        }
    }

    /* 任务等级名称 */
    public string name
    {
        get
        {
            if (questKind == MissionKind.BASE_MISSION)
            {
                return string.Empty;
            }
            // The text key is built from the level. For example, level 2 looks up "com@questLv2".
            return LM.getText("com@questLv" + data.level);
        }
    }

    /* 任务奖励列表 */
    public List<AwardVO> awardList
    {
        get
        {
            // Base quests have no award list here and give null, while other kinds give a new list
            // of AwardVO.
            if (questKind == MissionKind.BASE_MISSION) { return null; }
            List<AwardVO> res = new List<AwardVO>();
            data.award_list.ForEach(p =>
            {
                res.Add(new AwardVO(p));
            });
            return res;
        }
    }

    /* 任务奖励是否已领取 */
    public bool hasGotAward
    {
        get
        {
            // True once the entry is gone from QuestService's list. The reward response removes
            // the claimed entry, so a quest never loaded into that list also reads as claimed.
            return QuestService.instance.getQuestsByKind(questKind).Find(p => p.inst_id == data.inst_id) == null;
        }
    }

    /* 任务是否已完成 */
    public bool hasFinished
    {
        get
        {
            // Because progressInfo is null for base quests and hasBegin is always true for them,
            // every base quest reads as finished.
            return hasBegin && progressInfo == null;
        }
    }

    /* 任务是已经开始 */
    public bool hasBegin
    {
        get
        {
            if (questKind == MissionKind.BASE_MISSION) { return true; }
            // Only status 1 counts as begun.
            return data.status == 1;
        }
    }

    /*
     * 获取进度对象 
     * 返回查找当前任务的进度，如果未开始的，则返回为空
     * 进度未开始、已开始、已完成
     * */
    public ProgressInfo progressInfo
    {
        get
        {
            //每日任务
            if (questKind == MissionKind.DAY_MISSION)
            {
                // The type test runs first, so int.Parse is applied only to entries of the
                // matching progress type. A non-numeric param on such an entry makes int.Parse
                // throw.
                return ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.DayMissionProgress && int.Parse(p.param) == data.inst_id);
            }
            //帝国任务
            if (questKind == MissionKind.UNION_MISSION)
            {
                return ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.UnionMissionProgress && int.Parse(p.param) == data.inst_id);
            }
            //VIP任务
            if (questKind == MissionKind.VIP_MISSION)
            {
                return ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.VipMissionProgress && int.Parse(p.param) == data.inst_id);
            }
            return null;
        }
    }
}
