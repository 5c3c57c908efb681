/*
 * Fakes the server reply for the hero-history request. getDelay hands the base class a fixed 0.5
 * second value, and getRspInfo fills the response with five made-up hero death records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using data;
using DG.Tweening;

using Debug = DebugUtil;

class ArchivesServiceSim : ServiceSim
{
	public ArchivesServiceSim(Action<CsInfo> callBack, CsInfo info)
		: base(callBack, info)
	{

	}

	protected override float getDelay()
	{
		return 0.5f;
	}

	protected override void getRspInfo(CsInfo reqInfo, CsInfo rspInfo)
	{
		// Only ReqGetHeroHistory is answered here. For any other cmd, rspInfo is left exactly as
		// the caller passed it.
		switch (reqInfo.cmd)
		{
			case CmdID.ReqGetHeroHistory:
				rspInfo.cmd = CmdID.RspGetHeroHistory;
				rspInfo.rsp_get_herohistory = new CmdRspGetHeroHistory();
				rspInfo.rsp_get_herohistory.hero_history = new HeroHistory();

				List<HeroDieInfo> list = new List<HeroDieInfo>();

				for (int i = 0; i < 5; i++)
				{
					HeroDieInfo dieInfo = new HeroDieInfo();
					HeroShowInfo showInfo = new HeroShowInfo();
					// Every record gets the same die_time. id and level step with i, so i = 2
					// gives id 1002 and level 12.
					dieInfo.die_time = 1423991260;
					showInfo.hero_name = "hero_" + i.ToString();
					showInfo.id = 1000 + i;
					showInfo.level = 10 + i;

					// The uin values come out as 1, 2, 3, 5564, 5. Only the fourth record (i == 3)
					// breaks the 1 + i pattern.
					if (i == 3)
					{
						showInfo.uin = 5564;
					}
					else
					{
						showInfo.uin = 1 + i;
					}

					showInfo.uin_name = "User_Name_" + i.ToString();
					dieInfo.show_info = showInfo;
					list.Add(dieInfo);
				}

				// The list is cleared before the copy, so the response holds exactly the five
				// records built above.
				rspInfo.rsp_get_herohistory.hero_history.hero_die_list.Clear();

				for (int i = 0; i < list.Count; i++)
				{
					rspInfo.rsp_get_herohistory.hero_history.hero_die_list.Add(list[i]);
				}

				break;
		}
	}
}
