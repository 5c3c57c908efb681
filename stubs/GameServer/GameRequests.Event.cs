// Stand-in for the game's server: the answers of the events, rankings, daily rewards and tutorial jobs.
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
		}

		/// <summary>
		/// Gives the awards to the player: items, gems and resources (AwardType.AWARD_SOURCE: id is
		/// the resource 1-5, param the amount); the other kinds are only shown.
		/// </summary>
		private static void award(Player p, List<AwardInfo> awards)
		{
			foreach (AwardInfo a in awards)
			{
				Cost cost = new Cost();
				if (a.type == AwardType.AWARD_ITEM)
				{
					p.AddItem(a.id, a.param);
				}
				else if (a.type == AwardType.AWARD_CASH)
				{
					cost.cash = a.param;
				}
				else if (a.type == AwardType.AWARD_SOURCE)
				{
					ulong n = (ulong)a.param;
					cost.source1 = a.id == 1 ? n : 0;
					cost.source2 = a.id == 2 ? n : 0;
					cost.source3 = a.id == 3 ? n : 0;
					cost.source4 = a.id == 4 ? n : 0;
					cost.source5 = a.id == 5 ? n : 0;
				}
				p.Give(cost);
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
