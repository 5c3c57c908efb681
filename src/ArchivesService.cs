/*
 * Singleton that asks the server for a player's hero death history and caches the reply. A
 * successful RspGetHeroHistory reply replaces the cached history and dispatches HERO_HISTORY with
 * its death list. getDieHeroList splits that cached list by owner, so a reply must have arrived
 * before it is called.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
public class ArchivesService : TEventDispatcher {

	public const string HERO_HISTORY = "HERO_HISTORY";//英雄雕像
	private HeroHistory heroHistory;
	
	private static ArchivesService _instance;
    public ArchivesService()
    {
        // If no SocketWrapper exists when the singleton is first built, no handler is attached and
        // this instance never receives replies.
        if (SocketWrapper.hasInstance)
        {
            SocketWrapper.Instance.OnSeverMsg += this.onSeverMsg;
        }
    }

    public static ArchivesService instance
    {
        get
        {
            if (_instance == null)
                _instance = new ArchivesService();

            return _instance;
        }
    }

    public static bool hasInstance()
    {
        return (_instance != null);
    }

	/** 请求英雄历史 */
	public uint reqHeroHistory(int uID){
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqGetHeroHistory;
		info.req_get_herohistory = new CmdReqGetHeroHistory();
		info.req_get_herohistory.revert = uID;
        return SocketWrapper.Instance.SendData(info);
	}

    private void onSeverMsg(CsInfo info)
    {
        CmdID cmd = info.cmd;
        switch (cmd)
        {
			//获得英雄历史
			case CmdID.RspGetHeroHistory:
                //处理结果
                if (info.result == 0)
                {
					this.heroHistory = info.rsp_get_herohistory.hero_history;
					dispatchEvent(HERO_HISTORY,info.rsp_get_herohistory.hero_history.hero_die_list);
				}
			break;
		}

	}

	/// <summary>
	/// Flag 0 returns the given user's own dead heroes and flag 1 everyone else's. An empty history
	/// forces flag to 2, so the result is null, as it is for any other flag.
	/// </summary>
	public List<HeroDieInfo> getDieHeroList(int flag,int userID){
		List<HeroDieInfo> myHeroList = new List<HeroDieInfo>();
		List<HeroDieInfo> allHeroList = new List<HeroDieInfo>();
		int userId = userID;
		if(heroHistory.hero_die_list.Count > 0){
			foreach(HeroDieInfo info in heroHistory.hero_die_list)
			{
				if(info.show_info.uin == userId)
				{
					myHeroList.Add(info);
				}
				else
				{
					allHeroList.Add(info);
				}
			}
		}
		else
		{
			flag = 2;
		}
		switch (flag)
		{
			case 0:
				return myHeroList;
			case 1:
				return allHeroList;
		}
		return null;
	}
}
