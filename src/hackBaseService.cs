/*
 * Keeps the local prison hero list in step with the server and sends release and kill requests.
 * OnInitialize hooks onSeverMsg to socket messages. A successful prison-change reply merges
 * entries into hero_list_. A release or kill notice updates the player's own hero when it is the
 * target, removes the prisoner's entry, and dispatches PRISON_CHANGE and then RELEASE_HERO or
 * KILL_HERO. Views listen for these events and call the two request methods.
 */
using UnityEngine;
using data;
using System.Collections.Generic;

public class HackBaseService : TInstanceWithEventDispatcher<HackBaseService>
{

	public const string PRISON_CHANGE = "PRISON_CHANGE";
	public const string RELEASE_HERO = "RELEASE_HERO";
	public const string KILL_HERO = "KILL_HERO";
	
	protected override void OnInitialize()
    {
        // m_bIsInit is set after subscribing, and OnDispose removes the subscription before base
        // cleanup.
        SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
        
        m_bIsInit = true;
    }

    protected override void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= onSeverMsg;
        base.OnDispose();
    }

    //释放英雄
    public uint reqReleaseHero(int userID)
    {

        // Builds a CsInfo with cmd ReqHeroRealease and the target user in req_hero_realease, and
        // returns what SendData gives back.
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqHeroRealease;
        info.ext_info = new CsExtInfo();
        info.ext_info.req_hero_realease = new CmdReqHeroRealease();
        info.ext_info.req_hero_realease.user = userID;
        return SocketWrapper.Instance.SendData(info);
    }
    //击杀英雄
    public uint reqKillHero(int userID)
    {

        // Same shape as the release request, using cmd ReqHeroKill and req_hero_kill.
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqHeroKill;
        info.ext_info = new CsExtInfo();
        info.ext_info.req_hero_kill = new CmdReqHeroKill();
        info.ext_info.req_hero_kill.user = userID;
        return SocketWrapper.Instance.SendData(info);
    }

    /// <summary>
    /// Replaces entries matched by user and hero_id and appends new ones. Stops scanning the local
    /// list right after a replacement, which keeps the foreach from continuing over the list it
    /// just modified.
    /// </summary>
    public void updatePrisonInfo(List<DBPrisonInfo> info)
    {
        // A null list skips the merge, but PRISON_CHANGE is still dispatched.
        if (info != null)
        {
            foreach (DBPrisonInfo dbpInfo in info)
            {
                bool replaced = false;
                foreach (DBPrisonInfo ownPInfo in LoginService.Instance.loginInfo.home_user_data.prision.hero_list_)
                {
                    // A match needs both user and hero_id. The replacement is appended at the end,
                    // so the order changes: updating A in [A, B, C] gives [B, C, A'].
                    if (ownPInfo.user == dbpInfo.user && ownPInfo.hero_id == dbpInfo.hero_id)
                    {
                        LoginService.Instance.loginInfo.home_user_data.prision.hero_list_.Remove(ownPInfo);
                        LoginService.Instance.loginInfo.home_user_data.prision.hero_list_.Add(dbpInfo);
                        replaced = true;
                        break;
                    }
                }
                if (!replaced)
                    LoginService.Instance.loginInfo.home_user_data.prision.hero_list_.Add(dbpInfo);
            }
        }
        DispatchEvent(PRISON_CHANGE);
    }
	
	/// <summary>
	/// Accepts a release or kill notice; any other object, or a user of 0, returns without
	/// dispatching.
	/// </summary>
	public void updatePrisonListByRealeaseOrKill(object obj)
	{
		int user = 0;
		if (obj is CmdRspNoticeHeroRealease)
		{
			CmdRspNoticeHeroRealease info = obj as CmdRspNoticeHeroRealease;
			user = info.user;
		}
		else if (obj is CmdRspNoticeHeroKill)
		{
			CmdRspNoticeHeroKill info = obj as CmdRspNoticeHeroKill;
			user = info.user;
            // When this player is the killer, the buff end time and up_percent from the notice are
            // copied into the player's prison data.
            if (info.killer == LoginService.Instance.userID)
            {
                LoginService.Instance.loginInfo.home_user_data.prision.buff_end_time = (uint)info.buff_end_time;
                LoginService.Instance.loginInfo.home_user_data.prision.up_percent = info.up_percent;
            }
		}
		if (user == 0)
		{
			return;
		}
		// Only the first entry for that user is removed, and the break ends the loop as soon as
		// the list changes.
		foreach (DBPrisonInfo dbpInfo in LoginService.Instance.loginInfo.home_user_data.prision.hero_list_)
        {
            if (dbpInfo.user == user)
            {
                LoginService.Instance.loginInfo.home_user_data.prision.hero_list_.Remove(dbpInfo);
				break;
            }
        }
		DispatchEvent(PRISON_CHANGE);
	}

    void onSeverMsg(CsInfo info)
    {        
        switch (info.cmd)
        {
			case CmdID.RspPrisonChange:
            {
                // Only result 0 is handled; other results are ignored.
                if (info.result == 0)
                {
                    updatePrisonInfo(info.ext_info.rsp_prision_change.prision_info_change);
                }        
            }break;
            case CmdID.RspNoticeHeroRealease:
            {
                if (info.result == 0)
                {                    
                    CmdRspNoticeHeroRealease notice = info.ext_info.rsp_notice_hero_realease;
                    // The notice targets this player's own hero: after an alert, status is set to
                    // 3, the prison fields are cleared, energy is taken from HeroService.eng, and
                    // the record is passed to updateHeroInfo.
                    if (notice.user == LoginService.Instance.userID)
                    {
                        Alert.Show(null, LM.getText("com@heroBeReleas"));
                        DBHeroInfo heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
                        heroInfo.status = 3;
                        heroInfo.status_time = 0;
                        heroInfo.prision_pos = null;
                        heroInfo.status_last_time = 0;
                        heroInfo.prison_user = 0;
                        heroInfo.energy = TInstanceWithEventDispatcher<HeroService>.GetInstance.eng;
                        TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroInfo(heroInfo);                       
                    }
					// Runs whether or not this player is the target, so the local list drops the
					// prisoner before RELEASE_HERO goes out and listeners see the updated list.
					updatePrisonListByRealeaseOrKill(notice);
					DispatchEvent(RELEASE_HERO);
                }      
            }break;
            case CmdID.RspNoticeHeroKill:
            {
                if (info.result == 0)
                {                    
                    CmdRspNoticeHeroKill notice = info.ext_info.rsp_notice_hero_kill;
                    // Works like the release notice, except status becomes 2 and status_time is
                    // copied from the notice.
                    if (notice.user == LoginService.Instance.userID)
                    {
                        Alert.Show(null, LM.getText("com@heroBeKill"));
                        DBHeroInfo heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
                        heroInfo.status = 2;
                        heroInfo.status_time = (uint)info.ext_info.rsp_notice_hero_kill.status_time;
                        heroInfo.prision_pos = null;
                        heroInfo.status_last_time = 0;
                        heroInfo.prison_user = 0;
                        heroInfo.energy = TInstanceWithEventDispatcher<HeroService>.GetInstance.eng;
                        TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroInfo(heroInfo);                        
                    }
					updatePrisonListByRealeaseOrKill(notice);
					DispatchEvent(KILL_HERO);
                }
            }break;
        }
    }
}
