/*
 * Wraps one mission kind together with the player's mission data and exposes per-kind views of it
 * for the quest screens. Each property switches on questKind to pick single_mission for daily
 * quests, union_mission for union quests or vip_mission for VIP quests. BASE_MISSION is handled
 * only by finishedNum, name and icon. Nothing is cached: every read recomputes from questData or
 * from the shared progress and login services, so each read reflects the current data.
 */
using System.Collections.Generic;
using data;

public class QuestTypeVO {
    /// <summary>
    /// Held by reference, and questList hands out this object's own lists.
    /// </summary>
    public DBMissionData questData;

    public MissionKind questKind;

    public QuestTypeVO(MissionKind questKind, DBMissionData questData) {
        this.questKind = questKind;
        this.questData = questData;
    }

    public ProgressInfo progressInfo {
        get {
            // Finds the first progress entry whose type matches the kind, giving null when there
            // is none or for base quests.
            if (questKind == MissionKind.DAY_MISSION) {
                return ProgressService.instance.getProgressList().Find((p) => {
                    return p.type == ProgressType.DayMissionProgress;
                });
            } else if (questKind == MissionKind.UNION_MISSION) {
                return ProgressService.instance.getProgressList().Find((p) => {
                    return p.type == ProgressType.UnionMissionProgress;
                });
            } else if (questKind == MissionKind.VIP_MISSION) {
                return ProgressService.instance.getProgressList().Find((p) => {
                    return p.type == ProgressType.VipMissionProgress;
                });
            } else {
                return null;
            }
        }
    }

    public int roundStartTime {
        get {
            if (questKind == MissionKind.DAY_MISSION) {
                // The daily, union and VIP branches read their sub-record with no null check, so
                // that record must be present.
                return (int) questData.single_mission.round_begin_time;
            } else if (questKind == MissionKind.UNION_MISSION) {
                return (int) questData.union_mission.round_begin_time;
            } else if (questKind == MissionKind.VIP_MISSION) {
                return (int) questData.vip_mission.round_begin_time;
            }
            return 0;
        }
    }

    public int roundLeftTime {
        get {
            // Remaining round time is counted against a fixed length of 21600. With roundStartTime
            // 1000 and serverTime 4600 it gives 21600 - 3600 = 18000. It goes negative once more
            // than 21600 has passed, and for base quests the start is 0, so the result is 21600
            // minus the whole server time.
            return 21600 - (LoginService.Instance.serverTime - roundStartTime);
        }
    }

    public int availableNum {
        get {
            // Counts entries whose status equals 0. Union and VIP return 0 when their sub-record
            // is missing, but the daily branch reads single_mission without that check.
            if (questKind == MissionKind.DAY_MISSION) {
                return questData.single_mission.union_mission_list.FindAll((p) => {
                    return p.status == 0;
                }).Count;
            } else if (questKind == MissionKind.UNION_MISSION) {
                if (questData.union_mission != null) {
                    return questData.union_mission.union_mission_list.FindAll((p) => {
                        return p.status == 0;
                    }).Count;
                }
            } else if (questKind == MissionKind.VIP_MISSION) {
                if (questData.vip_mission != null) {
                    return questData.vip_mission.union_mission_list.FindAll((p) => {
                        return p.status == 0;
                    }).Count;
                }
            }
            return 0;
        }
    }


    public int finishedNum {
        get {
            if (questKind == MissionKind.DAY_MISSION) {
                return questData.single_mission.union_mission_list.FindAll((p) => {
                    // A temporary QuestVO is built for each entry only to ask hasFinished, so the
                    // finished rule stays inside QuestVO.
                    QuestVO q = new QuestVO(p, MissionKind.DAY_MISSION);
                    return q.hasFinished;
                }).Count;
            } else if (questKind == MissionKind.UNION_MISSION) {
                if (questData.union_mission != null) {
                    return questData.union_mission.union_mission_list.FindAll((p) => {
                        QuestVO q = new QuestVO(p, MissionKind.UNION_MISSION);
                        return q.hasFinished;
                    }).Count;
                }
            } else if (questKind == MissionKind.VIP_MISSION) {
                if (questData.vip_mission != null) {
                    return questData.vip_mission.union_mission_list.FindAll((p) => {
                        QuestVO q = new QuestVO(p, MissionKind.VIP_MISSION);
                        return q.hasFinished;
                    }).Count;
                }
            } else if (questKind == MissionKind.BASE_MISSION) {
                // For base quests the count is the size of the completed list, not a scan of
                // entries.
                return questData.base_complete_mission.Count;
            }
            return 0;
        }
    }

    public int doingQuestID {
        get {
            if (questKind == MissionKind.DAY_MISSION) {
                return questData.single_mission.doing_mission;
            } else if (questKind == MissionKind.UNION_MISSION) {
                return questData.union_mission.doing_mission;
            } else if (questKind == MissionKind.VIP_MISSION) {
                return questData.vip_mission.doing_mission;
            }
            return 0;
        }
    }

    public string name {
        get {
            if (questKind == MissionKind.DAY_MISSION) {
                return LM.getText("com@dayMission");
            } else if (questKind == MissionKind.UNION_MISSION) {
                return LM.getText("com@unionMission");
            } else if (questKind == MissionKind.VIP_MISSION) {
                return LM.getText("com@vipMission");
            } else if (questKind == MissionKind.BASE_MISSION) {
                return LM.getText("com@baseMission");
            }
            return string.Empty;
        }
    }

    public string icon {
        get {
            if (questKind == MissionKind.DAY_MISSION) {
                // Paths are built by number, for example "icon/other/questType1" for daily quests
                // and questType0 for base quests.
                return "icon/other/questType" + 1;
            } else if (questKind == MissionKind.UNION_MISSION) {
                return "icon/other/questType" + 2;
            } else if (questKind == MissionKind.VIP_MISSION) {
                return "icon/other/questType" + 3;
            } else if (questKind == MissionKind.BASE_MISSION) {
                return "icon/other/questType" + 0;
            }
            return string.Empty;
        }
    }

    public int vipSocre {
        get {
            // Reads vip_count only for VIP quests; every other kind reports 0.
            if (questKind == MissionKind.VIP_MISSION) {
                return questData.vip_mission.vip_count;
            } else {
                return 0;
            }
        }
    }

    public List<AwardVO> vipAwardList {
        get {
            List<AwardVO> res = new List<AwardVO>();
            // Reads vip_mission whatever the kind, so vip_mission must be set. Each raw award is
            // wrapped in a new AwardVO.
            questData.vip_mission.award_list.ForEach(p => {
                res.Add(new AwardVO(p));
            });
            return res;
        }
    }

    public List<DBSpecialMission> questList {
        get {
            if (questKind == MissionKind.DAY_MISSION) {
                // Returns the data's own list, so changes made to it change questData.
                return questData.single_mission.union_mission_list;
            } else if (questKind == MissionKind.UNION_MISSION) {
                return questData.union_mission.union_mission_list;
            } else if (questKind == MissionKind.VIP_MISSION) {
                return questData.vip_mission.union_mission_list;
            } else {
                return new List<DBSpecialMission>();
            }
        }
    }

    public List<QuestVO> questVOList {
        get {
            // Builds a new list on every read, so sorting the result, as QuestView does, leaves
            // questData's order untouched. Base quests and unknown kinds yield an empty list.
            List<QuestVO> res = new List<QuestVO>();
            if (questKind == MissionKind.DAY_MISSION) {
                questData.single_mission.union_mission_list.ForEach(p => {
                    res.Add(new QuestVO(p, MissionKind.DAY_MISSION));
                });
            } else if (questKind == MissionKind.UNION_MISSION) {
                questData.union_mission.union_mission_list.ForEach(p => {
                    res.Add(new QuestVO(p, MissionKind.UNION_MISSION));
                });
            } else if (questKind == MissionKind.VIP_MISSION) {
                questData.vip_mission.union_mission_list.ForEach(p => {
                    res.Add(new QuestVO(p, MissionKind.VIP_MISSION));
                });
            }
            return res;
        }
    }
}
