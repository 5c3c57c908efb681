/*
 * Runs a once-per-second check, after login data exists, that hands timed progress entries whose
 * time is up to ProgressService, re-requests quest data when a mission round or VIP score window
 * has run out, drops expired alliance help entries and re-requests VIP status once it has lapsed.
 * Its static helpers turn a progress entry's begin, speedtime and totaltime into a fraction, a
 * remaining time or a free-finish flag, all measured against LoginService server time. Only the
 * first instance to reach Start keeps running; later copies destroy themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using data;

/// <summary>
/// 刷新时间进度
/// </summary>
public class ProgressUpdateManager : MonoBehaviour {
	
	/// <summary>
	/// This field is shared by all copies, so the check in Start stops a second copy.
	/// </summary>
	static ProgressUpdateManager _instance;

	void Start ()
	{
		if (_instance == null)
		{
			// 开启更新每秒进度更新
			StartCoroutine(tick());
			// Keeps the surviving object, and with it the tick coroutine, alive across scene
			// loads.
			DontDestroyOnLoad(gameObject);
			_instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	private IEnumerator tick()
	{
		while(true)
		{
			// Without a login service or login info it only waits another second, so
			// updateProgress never runs before loginInfo exists.
			if(!LoginService.hasInstance || LoginService.Instance.loginInfo == null)
			{
				yield return new WaitForSeconds(1f);
				continue;
			}
			updateProgress();
			yield return new WaitForSeconds(1f);
		}
	}
	
	private void updateProgress()
	{
		List<data.ProgressInfo> finishedList = new List<data.ProgressInfo>();
		List<data.ProgressInfo> progressList = ProgressService.instance.getProgressList();
		int count = progressList.Count;
		//防止服务器数据丢失，重刷进度条
        for (int i = 0; i < count; i++)
        {
			data.ProgressInfo info = progressList[i];

            // Army progress entries are skipped, so this timer never completes them.
            if (info.type == data.ProgressType.ArmyProgress)
                continue;

            // Elapsed time is serverTime minus begin plus speedtime, so speedups count as time
            // already passed. Example: begin 1000, speedtime 60, totaltime 300; at serverTime 1240
            // elapsed is 300 and the entry is done.
            if ((LoginService.Instance.serverTime - info.begin + info.speedtime) >= info.totaltime)
			{
				finishedList.Add(info);
			}
        }
		// The scan of progressList has finished before any entry is passed to updateProgressInfo.
		count = finishedList.Count;
		for(int i=0; i < count; i++)
		{
			data.ProgressInfo info = finishedList[i];
			ProgressService.instance.updateProgressInfo(info, true);
		}

        #region 任务查询
        if (QuestService.instance.questData != null)
        {
            #region 日常任务
            if (QuestService.instance.questData.single_mission != null)
            {
                // A round lasts 21600 seconds; it has run out once serverTime minus
                // round_begin_time reaches that. Example: begin 50000 triggers at serverTime
                // 71600.
                int time = 21600;

                if (time - (LoginService.Instance.serverTime - (int)QuestService.instance.questData.single_mission.round_begin_time) <= 0)
                {
                    // Pushing round_begin_time 30 seconds ahead stops the check from firing every
                    // second; while the state stays expired the request repeats every 30 seconds.
                    QuestService.instance.questData.single_mission.round_begin_time += 30;
                    QuestService.instance.reqQuest(MissionKind.DAY_MISSION);
                }
            }
            #endregion

            #region 联盟任务
            if (QuestService.instance.questData.union_mission != null)
            {
                int time = 21600;

                if (time - (LoginService.Instance.serverTime - (int)QuestService.instance.questData.union_mission.round_begin_time) <= 0)
                {
                    QuestService.instance.questData.union_mission.round_begin_time += 30;
                    QuestService.instance.reqQuest(MissionKind.UNION_MISSION);
                }
            }
            #endregion

            #region VIP任务
            if (QuestService.instance.questData.vip_mission != null)
            {
                int time = 21600;

                if (time - (LoginService.Instance.serverTime - (int)QuestService.instance.questData.vip_mission.round_begin_time) <= 0)
                {
                    QuestService.instance.questData.vip_mission.round_begin_time += 30;

                    QuestService.instance.reqQuest(MissionKind.VIP_MISSION);
                }
            }

            if (QuestService.instance.questData.vip_mission != null)
            {
                // The VIP score window is 86400 seconds, and a score_begin_time of 0 never
                // triggers this request.
                int time = 86400;

                if (time - (LoginService.Instance.serverTime - (int)QuestService.instance.questData.vip_mission.score_begin_time) <= 0 && QuestService.instance.questData.vip_mission.score_begin_time != 0)
                {
                    QuestService.instance.questData.vip_mission.score_begin_time += 30;

                    QuestService.instance.reqQuest(MissionKind.VIP_MISSION);
                }
            }
            #endregion
            #region 联盟帮助
            if (LoginService.Instance.loginInfo.union_data != null)
            {
                List<UnionHelpInfo> helpList = LoginService.Instance.loginInfo.union_data.help_list;
                count = helpList.Count;

                List<UnionHelpInfo> outofdateList = new List<UnionHelpInfo>();
                for (int i = 0; i < count; i++)
                {
                    UnionHelpInfo help_info = helpList[i];

                    // Expired entries are gathered first and removed after the scan, so
                    // removeRecord never runs while help_list is being walked.
                    if (LoginService.Instance.serverTime >= (int)help_info.end_time)
                    {
                        outofdateList.Add(help_info);
                    }
                }

                for (int i = 0; i < outofdateList.Count; i++)
                {
                    AllianceHelpService.instance.removeRecord(outofdateList[i]);
                }
            }

            #endregion
        }
        #endregion
		
		// VIP检测
		if (LoginService.Instance.loginInfo.home_user_data.vip_info.total_time > 0 &&
		    (
						(int)LoginService.Instance.loginInfo.home_user_data.vip_info.total_time - 
			(LoginService.Instance.serverTime - LoginService.Instance.loginInfo.home_user_data.vip_info.begin_time)
			) <= 0)
		{
			// 超时，请求VIP信息
			TInstanceWithEventDispatcher<VIPService>.GetInstance.reqVIPWhetherInTime();
			// VIP has lapsed when total_time is above 0 and total_time minus time since begin_time
			// reaches 0; moving begin_time 30 seconds ahead limits the re-request to once per 30
			// seconds while it stays lapsed.
			LoginService.Instance.loginInfo.home_user_data.vip_info.begin_time += 30;
		}

    }
	/// <summary>
	/// 得到进度
	/// </summary>
	/// <param name="info"></param>
	public static float getProgress(data.ProgressInfo info)
	{
		if(info == null) return 0.0f;

        // Fraction done, capped at 1 but not floored. Example: elapsed 150 with totaltime 300
        // gives 0.5.
        float ret = (LoginService.Instance.serverTime- info.begin + info.speedtime) / ((float)info.totaltime);
		
		if(ret > 1.0f) ret = 1.0f;

		return ret;
	}

    public static float GetProgress(ItemBuff pItemBuff)
    {
        // Gives -1 for an ended buff; otherwise remaining time over the item's duration, counting
        // down from 1 toward 0, with a value above 1 also mapped to -1. Example: 1800 seconds left
        // of 3600 gives 0.5.
        if (pItemBuff.end_time < LoginService.Instance.serverTime)
            return -1;

        float ret = (pItemBuff.end_time - LoginService.Instance.serverTime) / ((float)TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(pItemBuff.item_id).nDuration);

        if (ret > 1.0f) ret = -1;

        return ret;
    }

	public static int getLeftTime(data.ProgressInfo info)
	{
		if(info == null) return 0;

		// Remaining seconds, clamped at 0. Example: totaltime 300 with 240 elapsed gives 60.
		int ret = (int)(info.totaltime - (LoginService.Instance.serverTime - info.begin + info.speedtime));
		
		if(ret < 0) ret = 0;
		
		return ret;
	}

    public static int GetLeftTime(ItemBuff pItemBuff)
    {
        // Unlike getLeftTime this is not clamped, so an ended buff gives a negative number.
        return (int)(pItemBuff.end_time - LoginService.Instance.serverTime);
    }

	public static bool getIsFree(data.ProgressInfo info)
	{
		if(info == null) return false;
		
		int leftTime = (int)(info.totaltime - (LoginService.Instance.serverTime - info.begin + info.speedtime));

		int freeTime = GetFreeTime();

		// Example: with 300 free seconds, 250 seconds left is free; so are 0 or negative values.
		bool isFree = leftTime <= freeTime;

		return isFree;
		
	}
    /// <summary>
    /// 获取免费秒数
    /// </summary>
    /// <returns></returns>
	public static int GetFreeTime()
	{
		// The Free_build_time parameter is parsed first, so a missing parameter throws even when a
		// VIP entry exists; a found VIP entry's freebuildtime replaces it.
		int freeTime = int.Parse(ParamConfProxy.instance.getParam("Free_build_time"));
		VIPVO vo = VIPProxy.instance.getVIPVOByLevel(TInstanceWithEventDispatcher<VIPService>.GetInstance.getEnableVIPLevel());
		if (vo != null)
		{
			freeTime = vo.freebuildtime;
		}
		return freeTime;
	}

}
