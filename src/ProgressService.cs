/*
 * Keeps the client's list of timed progress entries in step with the server. The list lives in the
 * login data. updateProgressInfo replaces or adds an entry; when the entry's elapsed time reaches
 * its total, it removes the entry and asks the matching service or request for fresh state.
 * Speed-up requests go out through reqSpeedUp, and their replies come back through onSeverMsg into
 * updateProgressInfo. Each non-null update is announced with ON_PROGRESS_UPDATE.
 */
using System;
using System.Collections.Generic;
using data;

public class ProgressService : TEventDispatcher
{
    public const string ON_PROGRESS_UPDATE = "ON_PROGRESS_UPDATE";
    private static ProgressService _instance;
    public ProgressService()
    {
        // Subscribes only when the socket wrapper already exists at construction time. The
        // singleton getter builds the instance once, so this check runs only once for it.
        if (SocketWrapper.hasInstance)
        {
            SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
        }
    }

    public static ProgressService instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProgressService();
            }
            return _instance;
        }
    }

    public static bool hasInstance()
    {
        return !(_instance == null);
    }

    public uint reqSpeedUp(int progress_inst_id, int itemID)
    {
        data.CmdReqProgressSpeed pCmdReqProgressSpeed = new data.CmdReqProgressSpeed();
        pCmdReqProgressSpeed.progress_inst_id = progress_inst_id;
        pCmdReqProgressSpeed.item_id = itemID;

        data.CsInfo pData = new data.CsInfo();
        pData.cmd = data.CmdID.ReqProgressSpeed;
        pData.req_progress_speed = pCmdReqProgressSpeed;

        // The reply is handled in onSeverMsg.
        return SocketWrapper.Instance.SendData(pData);
    }

    private void onSeverMsg(data.CsInfo info)
    {
        switch (info.cmd)
        {
            case data.CmdID.RspProgressSpeed:
                if (info.result == 0)
                {
                    // A svr_time of zero leaves the client clock unchanged. Otherwise the server's
                    // time is adopted before updateProgressInfo checks the elapsed time.
                    if (info.rsp_progress_speed.svr_time != 0)
                    {
                        LoginService.Instance.serverTime = (int)info.rsp_progress_speed.svr_time;
                    }
                    // Sets the absolute item count from the reply instead of decreasing it
                    // locally.
                    PackService.GetInstance.SetUserItemCount(info.rsp_progress_speed.item_id, info.rsp_progress_speed.item_num);
                    // Passing false drops the one-second grace, so a speed-up that exactly covers
                    // the remaining time finishes at once.
                    updateProgressInfo(info.rsp_progress_speed.progress_info, false);
                }
                break;
        }
    }

    /// <summary>
    /// Returns the live list from the login data, so changes made by callers persist. Without login
    /// a new empty list is returned, and changes to it are lost.
    /// </summary>
    public List<data.ProgressInfo> getProgressList()
    {
        if (LoginService.Instance.loginInfo == null)
        {
            return new List<data.ProgressInfo>();
        }
        return LoginService.Instance.loginInfo.home_user_data.progress_info.progress_info;

    }

    public data.ProgressInfo getProgressInfoByInstID(int nInstID)
    {
        // Goes through the singleton rather than this instance. Find returns null when no entry
        // has that progress_inst.
        return instance.getProgressList().Find(delegate(ProgressInfo pProgressInfo)
        {
            return pProgressInfo.progress_inst == nInstID;
        });
    }

    public data.ProgressInfo getProgressInfoByArmyIndex(string dex)
    {
        // Finds the army progress whose param string equals dex, or null when there is none.
        return getProgressList().Find(delegate(ProgressInfo p)
        {
            return p.type == ProgressType.ArmyProgress && p.param == dex;
        });
    }

    public void updateProgressInfo(data.ProgressInfo info, bool delayCallServer = true)
    {
        // Null input is ignored, and no event is dispatched.
        if (info == null)
        {
            return;
        }
        var list = getProgressList();
        int index = list.FindIndex(delegate(ProgressInfo p)
        {
            return p.progress_inst == info.progress_inst;
        });
        if (index >= 0)
        {
            // Entries are keyed by progress_inst: a known id is overwritten in place, and a new
            // one is appended.
            list[index] = info;
        }
        else
        {
            list.Add(info);
        }

        // cmp is the elapsed time plus the time removed by speed-ups. Example: begin 1000,
        // speedtime 20 and serverTime 1080 give 100. With totaltime 100 the entry finishes only
        // when delayCallServer is false, because the default threshold is 101.
        int cmp = LoginService.Instance.serverTime - (int)info.begin + info.speedtime;
        int totalTimeEp = (int)(delayCallServer ? info.totaltime + 1 : info.totaltime);
        if (cmp  >= totalTimeEp)
        {
            // Removes the entry just stored, then requests fresh state for its type.
            list.Remove(info);
            if (info.type == ProgressType.BuildProgress)
            {
                // param must hold an integer here and in the other Int32.Parse branches;
                // Int32.Parse throws on any other text.
                BuildingService.instance.reqGetBuilding(Int32.Parse(info.param));
            }
            else if (info.type == ProgressType.ReseacheProgress)
            {
                AcademyService.instance.reqFinishedTecList();
            }
            else if (info.type == ProgressType.DayMissionProgress)
            {
                QuestService.instance.reqQuest(MissionKind.DAY_MISSION, Int32.Parse(info.param));
                // The client-side completion event fires only when ProgressUpdateManager reports
                // the progress as full. The union branch also requires union data.
                if (ProgressUpdateManager.getProgress(info) >= 1)
                {
                    QuestService.instance.dispatchEvent("ON_QUEST_COMPLETE_BY_CLIENT",MissionKind.DAY_MISSION);
                }
            }
            else if (info.type == ProgressType.UnionMissionProgress)
            {
                QuestService.instance.reqQuest(MissionKind.UNION_MISSION, Int32.Parse(info.param));
                if (ProgressUpdateManager.getProgress(info) >= 1 && LoginService.Instance.loginInfo.union_data != null)
                {
                    QuestService.instance.dispatchEvent("ON_QUEST_COMPLETE_BY_CLIENT", MissionKind.UNION_MISSION);
                }
            }
            else if (info.type == ProgressType.VipMissionProgress) 
            {
                QuestService.instance.reqQuest(MissionKind.VIP_MISSION, Int32.Parse(info.param));
                if (ProgressUpdateManager.getProgress(info) >= 1)
                {
                    QuestService.instance.dispatchEvent("ON_QUEST_COMPLETE_BY_CLIENT",MissionKind.VIP_MISSION);
                }
            }
            else if (info.type == ProgressType.TraningProgrss) 
            {
                MilitaryTroopService.GetInstance.UpdateTroopInfo();
                SoundManager.playSound(SoundManager.instance.troopFinishBuildSound);
            }
            else if (info.type == ProgressType.RepairProgrss)
            {
                MilitaryTroopService.GetInstance.UpdateRepairInfo();
                MilitaryTroopService.GetInstance.UpdateTroopInfo();
                SoundManager.playSound(SoundManager.instance.troopFinishRepairSound);
            }
            else if (info.type == ProgressType.DefenceProgrss)
            {
                // An empty param skips parsing and goes to the defence branch. A param of 12
                // routes to the tactics info and a different sound.
                if (info.param != string.Empty && Int32.Parse(info.param) == 12)
                {
                    DefenceSystemService.GetInstance.UpdateTacticsInfo();
                    SoundManager.playSound(SoundManager.instance.troopFinishBuildSound);
                }
                else
                {
                    DefenceSystemService.GetInstance.UpdateDefenceInfo();
                    SoundManager.playSound(SoundManager.instance.defenceFinishBuildSound);
                }
            }
            else if (info.type == ProgressType.DefenceRepairProgress)
            {
                DefenceSystemService.GetInstance.UpdateDefenceInfo();
                SoundManager.playSound(SoundManager.instance.defenceFinishRepairSound);
            }
            else if (info.type == ProgressType.ForgingProgress)
            {
                ForgeService.GetInstance.UpdateForgeInfo();
            }
            else if (info.type == ProgressType.BuildingSuperWeapon)
            {
                SWService.instance.reqSWInfo(Int32.Parse(info.param));
            }
        }
        
        // Dispatched for every non-null update, finished or not, with the entry as the payload.
        dispatchEvent(ON_PROGRESS_UPDATE,info);
    }
}
