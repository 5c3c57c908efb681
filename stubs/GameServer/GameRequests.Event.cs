// Stand-in for the game's server: the answers of the events, rankings, daily rewards and tutorial jobs.
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// Seconds between two claims of the online prize box.
		/// </summary>
		private const int PRIZE_BOX_WAIT = 60;

		partial void addEventAnswers()
		{
			_answers[CmdID.ReqLoginGift] = loginGift;
			_answers[CmdID.ReqGetAward] = prizeBox;
			_answers[CmdID.ReqGetAwardInfo] = prizeBoxInfo;
			_answers[CmdID.ReqGetSysRward] = serverGift;
			_answers[CmdID.ReqGuideSet] = guideSet;
			_answers[CmdID.ReqAllianceRankInfo] = rankings;
			_answers[CmdID.ReqGetEventInfo] = eventInfo;
			_answers[CmdID.ReqSpecialRank] = specialRank;
		}

		/// <summary>
		/// The value a player (rankings of type 0) or an alliance (type 1) is ranked by in each
		/// ranking of conf_ranklist_c: power, kills, stronghold level, hero level, battles won (%);
		/// an alliance's power, kills and gift score.
		/// </summary>
		private static int rankValue(int rankId, Player p)
		{
			CUserData u = p.UserData;
			switch (rankId)
			{
				case 1:
					return u.city_count.city_score;
				case 2:
					return u.hero_count.army_destroy;
				case 3:
					return u.base_info.level;
				case 4:
					return u.hero_info.hero_level;
				default:
					int battles = u.hero_count.win_count + u.hero_count.lose_count;
					return battles == 0 ? 0 : u.hero_count.win_count * 100 / battles;
			}
		}

		private int rankValue(int rankId, DBUnionData alliance)
		{
			if (rankId == 103)
			{
				return alliance.gift_score;
			}
			int sum = 0;
			foreach (DBUnionUser member in alliance.user_list)
			{
				Player p = _world.FindPlayer(member.user_id);
				sum += p == null ? 0 : rankValue(rankId == 101 ? 1 : 2, p);
			}
			return sum;
		}

		/// <summary>
		/// One ranking of the kingdom, best first: (id, value) of every player or alliance.
		/// </summary>
		private List<CmdAllianceInfo> ranking(int rankId, int kingdom)
		{
			List<CmdAllianceInfo> rows = new List<CmdAllianceInfo>();
			if (RankingListConfProxy.GetInstance.GetRankingListVOByID(rankId).nType == 1)
			{
				foreach (DBUnionData a in _world.Alliances)
				{
					rows.Add(new CmdAllianceInfo { alliance_id = a.union_id, alliance_value = rankValue(rankId, a) });
				}
			}
			else
			{
				foreach (Player p in _world.Players.Values)
				{
					if (p.BaseInfo.base_k == kingdom)
					{
						rows.Add(new CmdAllianceInfo { alliance_id = p.Uin, alliance_value = rankValue(rankId, p) });
					}
				}
			}
			rows.Sort((a, b) => b.alliance_value != a.alliance_value ? b.alliance_value - a.alliance_value : a.alliance_id - b.alliance_id);
			for (int i = 0; i < rows.Count; i++)
			{
				rows[i].rank = i + 1;
			}
			return rows;
		}

		/// <summary>
		/// The first rank_num rows of each asked ranking.
		/// </summary>
		private CsInfo rankings(FrameConnection c, CsInfo req)
		{
			CmdReqRankInfo r = req.ext_info != null ? req.ext_info.req_alliance_rank : null;
			if (r == null)
			{
				return reply(CmdID.RspAllianceRankInfo, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspAllianceRankInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_alliance_rank = new CmdRspRankInfo();
			foreach (int id in r.rank_id)
			{
				CmdAllianceRankInfo rank = new CmdAllianceRankInfo();
				rank.rank_id = id;
				List<CmdAllianceInfo> rows = ranking(id, r.server_id);
				rank.alliance_info.AddRange(rows.GetRange(0, Math.Min(r.rank_num, rows.Count)));
				rsp.ext_info.rsp_alliance_rank.alliance_rank_info.Add(rank);
			}
			return rsp;
		}

		/// <summary>
		/// The row of one player or alliance (id) in each asked ranking.
		/// </summary>
		private CsInfo specialRank(FrameConnection c, CsInfo req)
		{
			CmdReqSpecialRank r = req.ext_info1 != null ? req.ext_info1.req_special_rank : null;
			if (r == null)
			{
				return reply(CmdID.RspSpecialRank, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspSpecialRank);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_special_rank = new CmdRspSpecialRank();
			foreach (int id in r.rank_id)
			{
				CmdAllianceRankInfo rank = new CmdAllianceRankInfo();
				rank.rank_id = id;
				rank.alliance_info.AddRange(ranking(id, r.server_id).FindAll(row => row.alliance_id == r.id));
				rsp.ext_info1.rsp_special_rank.alliance_rank_info.Add(rank);
			}
			return rsp;
		}

		/// <summary>
		/// The rules, rewards and sections of a running event.
		/// </summary>
		private CsInfo eventInfo(FrameConnection c, CsInfo req)
		{
			CmdReqGetEventInfo r = req.ext_info1 != null ? req.ext_info1.req_get_event_info : null;
			EventInfo info = r == null ? null : _world.FindEvent(r.event_type);
			if (info == null)
			{
				return reply(CmdID.RspGetEventInfo, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspGetEventInfo);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_event_info = new CmdRspGetEventInfo();
			rsp.ext_info1.rsp_get_event_info.event_info = info;
			return rsp;
		}

		private static void award(Player p, List<AwardInfo> awards)
		{
			foreach (AwardInfo a in awards)
			{
				giveAward(p, a);
			}
		}

		/// <summary>
		/// Today's login gift (conf_logingift_c by login day), once a day.
		/// </summary>
		private CsInfo loginGift(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null || p.BaseInfo.login_gift_flag == 1)
			{
				return reply(CmdID.RspLoginGift, ResultCode.INVALID_REQUEST);
			}
			LoginGiftVO gift = LoginGiftConfProxy.GetInstance.GetLoginGiftVOByDay(p.BaseInfo.login_day);
			p.BaseInfo.login_gift_flag = 1;
			CsInfo rsp = reply(CmdID.RspLoginGift);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_login_gift = new CmdRspLoginGift();
			rsp.ext_info1.rsp_login_gift.login_day = p.BaseInfo.login_day;
			rsp.ext_info1.rsp_login_gift.login_gift_flag = 1;
			if (gift != null)
			{
				award(p, gift.pAwardInfoList);
				rsp.ext_info1.rsp_login_gift.award_info.AddRange(gift.pAwardInfoList);
			}
			citySources(p);
			return rsp;
		}

		/// <summary>
		/// Tells the client the city's resources after a reward gave some.
		/// </summary>
		private void citySources(Player p)
		{
			CsInfo city = reply(CmdID.RspCityStatusChange);
			city.ext_info = new CsExtInfo();
			city.ext_info.rsp_city_status_change = new CmdRspCityStatusChange();
			city.ext_info.rsp_city_status_change.uin = p.Uin;
			city.ext_info.rsp_city_status_change.source_change_info = sources(p);
			notice(p.Uin, city);
		}

		/// <summary>
		/// The prize box gives its item (gift_id) once its wait is over, then waits again.
		/// </summary>
		private CsInfo prizeBox(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBReward r = p == null ? null : p.UserData.reward_info;
			if (r == null || r.last_get_time + r.cost_time > World.Now)
			{
				return reply(CmdID.RspGetAward, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspGetAward);
			rsp.rsp_get_award = new CmdRspGetAward();
			rsp.rsp_get_award.item_info = p.AddItem(r.gift_id, 1);
			r.get_times++;
			r.last_get_time = World.Now;
			r.cost_time = PRIZE_BOX_WAIT;
			rsp.rsp_get_award.reward_info = r;
			return rsp;
		}

		/// <summary>
		/// The prize box's state; a new day starts its count again.
		/// </summary>
		private CsInfo prizeBoxInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null)
			{
				return reply(CmdID.RspGetAwardInfo, ResultCode.INVALID_REQUEST);
			}
			DBReward r = p.UserData.reward_info;
			if (r.begin_time / 86400 != World.Now / 86400)
			{
				r.begin_time = World.Now;
				r.get_times = 0;
			}
			CsInfo rsp = reply(CmdID.RspGetAwardInfo);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_award_info = new CmdRspGetAwardInfo();
			rsp.ext_info1.rsp_get_award_info.reward_info = r;
			return rsp;
		}

		/// <summary>
		/// A server gift (World.GiveServerGift) is taken from the list and its awards given.
		/// </summary>
		private CsInfo serverGift(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqGetSysRward r = req.ext_info1 != null ? req.ext_info1.req_get_sys_reward : null;
			List<AwardInfo> awards;
			if (p == null || r == null || !p.ServerGifts.TryGetValue(r.gift_id, out awards))
			{
				return reply(CmdID.RspGetSysRward, ResultCode.INVALID_REQUEST);
			}
			DBSysReward gifts = p.UserData.sys_reward;
			gifts.reward_list.RemoveAll(g => g.id == r.gift_id);
			gifts.got_id.Add(r.gift_id);
			p.ServerGifts.Remove(r.gift_id);
			award(p, awards);
			CsInfo rsp = reply(CmdID.RspGetSysRward);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_sys_reward = new CmdRspGetSysRward();
			rsp.ext_info1.rsp_get_sys_reward.reward_info = gifts;
			rsp.ext_info1.rsp_get_sys_reward.award_list.AddRange(awards);
			citySources(p);
			return rsp;
		}

		/// <summary>
		/// Saves a finished tutorial step; the client reads no reply.
		/// </summary>
		private CsInfo guideSet(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqGuideSet r = req.ext_info1 != null ? req.ext_info1.req_guide_set : null;
			if (p != null && r != null && !p.BaseInfo.step_list.Contains(r.guide_id))
			{
				p.BaseInfo.step_list.Add(r.guide_id);
			}
			CsInfo rsp = reply(CmdID.RspGuideSet);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_guide_set = new CmdRspGuideSet();
			return rsp;
		}
	}
}
