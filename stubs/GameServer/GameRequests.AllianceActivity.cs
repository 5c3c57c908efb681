// Stand-in for the game's server: the answers of the alliance activity jobs (gifts to members,
// resources, help with timers, message board, mute, gift boxes).
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// RspUnionSpeedListChange types: 1 adds or updates a help request, any other removes it.
		/// </summary>
		private const int HELP_SET = 1;
		private const int HELP_REMOVED = 0;
		/// <summary>
		/// How many members may help one request (UnionHelpInfo.max_num).
		/// </summary>
		private const int HELP_MAX = 5;
		/// <summary>
		/// The seconds each member's help takes off the requester's timer.
		/// </summary>
		private const int HELP_SECONDS = 60;

		partial void addAllianceActivityAnswers()
		{
			_answers[CmdID.ReqUnionSendGift] = unionSendGift;
			_answers[CmdID.ReqUnionSourceHelp] = unionSourceHelp;
			_answers[CmdID.ReqUnionNeedSpeed] = unionNeedSpeed;
			_answers[CmdID.ReqUnionSpeed] = unionSpeed;
			_answers[CmdID.ReqGetUnionComment] = getUnionComment;
			_answers[CmdID.ReqSendUnionComment] = sendUnionComment;
			_answers[CmdID.ReqRefuseSpeak] = refuseSpeak;
			_answers[CmdID.ReqGetUnionGiftHistory] = getUnionGiftHistory;
			_answers[CmdID.ReqGetUnionGift] = getUnionGift;
			_answers[CmdID.ReqClearUnionGiftHistory] = clearUnionGiftHistory;
			_world.AllianceGiftAdded += allianceGiftAdded;
		}

		/// <summary>
		/// Tells the online members of an alliance that it was given a gift box.
		/// </summary>
		private void allianceGiftAdded(DBUnionData u, DBUnionGift gift)
		{
			lock (_world)
			{
				noticeMembers(u, () =>
				{
					CsInfo info = reply(CmdID.RspNoticeAddUnionGift);
					info.ext_info = new CsExtInfo();
					info.ext_info.rsp_notice_add_union_gift = new CmdRspNoticeAddUnionGift();
					info.ext_info.rsp_notice_add_union_gift.union_gift = gift;
					return info;
				});
			}
			sendNotices();
		}

		/// <summary>
		/// The player's record of its alliance's gift boxes it opened or cleared.
		/// </summary>
		private CsInfo getUnionGiftHistory(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (allianceOf(p) == null)
			{
				return reply(CmdID.RspGetUnionGiftHistory, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspGetUnionGiftHistory);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_union_gift_history = new CmdRspGetUnionGiftHistory();
			rsp.ext_info1.rsp_union_gift_history.gift_history.AddRange(_world.GiftHistory(p));
			return rsp;
		}

		/// <summary>
		/// Opens one of the alliance's gift boxes and gives its awards; the reply carries the city's
		/// resources. Refused when the box is gone, a day old or opened already.
		/// </summary>
		private CsInfo getUnionGift(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqGetUnionGift r = req.ext_info != null ? req.ext_info.req_get_union_gift : null;
			DBUnionData u = allianceOf(p);
			DBUnionUserGift opened = u == null || r == null ? null : _world.OpenGift(u, p, r.gift_inst_id);
			if (opened == null)
			{
				return reply(CmdID.RspGetUnionGift, ResultCode.INVALID_REQUEST);
			}
			award(p, opened.award_list);
			CsInfo rsp = reply(CmdID.RspGetUnionGift);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_union_gift = new CmdRspGetUnionGift();
			rsp.ext_info.rsp_get_union_gift.gift_award = opened;
			rsp.ext_info.rsp_get_union_gift.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Clears gift boxes from the player's list; the reply names those cleared.
		/// </summary>
		private CsInfo clearUnionGiftHistory(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqClearUnionGiftHistory r = req.ext_info != null ? req.ext_info.req_clear_union_gift_history : null;
			DBUnionData u = allianceOf(p);
			if (u == null || r == null)
			{
				return reply(CmdID.RspClearUnionGiftHistory, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspClearUnionGiftHistory);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_clear_union_gift_history = new CmdRspClearUnionGiftHistory();
			foreach (int inst in r.inst_id_list)
			{
				if (_world.ClearGift(u, p, inst))
				{
					rsp.ext_info.rsp_clear_union_gift_history.inst_id_list.Add(inst);
				}
			}
			return rsp;
		}

		/// <summary>
		/// Sends a member a store product (item_id is conf_goods_c's product id) bought for its price in
		/// gems; the receiver hears of it by the same reply. Refused when the receiver is not a member
		/// of the giver's alliance or the giver has too few gems.
		/// </summary>
		private CsInfo unionSendGift(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUnionSendGift r = req.req_union_send_gift;
			DBUnionData u = allianceOf(p);
			Dictionary<string, string> goods = r == null ? null : Conf.Row("conf_goods_c", "Conf_Goods", "id", r.item_id);
			Player to = r == null ? null : _world.FindPlayer(r.user);
			if (u == null || goods == null || to == null || _world.FindMember(u, to.Uin) == null)
			{
				return reply(CmdID.RspUnionSendGift, ResultCode.INVALID_REQUEST);
			}
			Cost cost = new Cost();
			cost.cash = int.Parse(goods["goods_price"]);
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspUnionSendGift, ResultCode.NOT_ENOUGH_CASH);
			}
			int itemId = int.Parse(goods["goods_itemid"]);
			to.AddItem(itemId, 1);
			CsInfo rsp = reply(CmdID.RspUnionSendGift);
			rsp.rsp_union_send_gift = new CmdRspUnionSendGift();
			rsp.rsp_union_send_gift.from_id = p.Uin;
			rsp.rsp_union_send_gift.cash = p.BaseInfo.cash;
			rsp.rsp_union_send_gift.recive_id = to.Uin;
			rsp.rsp_union_send_gift.item_id = itemId;
			if (to != p)
			{
				notice(to.Uin, rsp);
			}
			return rsp;
		}

		/// <summary>
		/// Moves resources from the player's city to a member's; the reply carries the giver's
		/// resources. Refused when the receiver is not a member of the giver's alliance or the giver
		/// lacks them.
		/// </summary>
		private CsInfo unionSourceHelp(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUnionSourceHelp r = req.ext_info != null ? req.ext_info.req_union_source_help : null;
			DBUnionData u = allianceOf(p);
			Player to = r == null ? null : _world.FindPlayer(r.help_user);
			if (u == null || to == null || _world.FindMember(u, to.Uin) == null || r.source1 < 0 || r.source2 < 0 || r.source3 < 0 || r.source4 < 0 || r.source5 < 0)
			{
				return reply(CmdID.RspUnionSourceHelp, ResultCode.INVALID_REQUEST);
			}
			Cost cost = new Cost();
			cost.source1 = (ulong)r.source1;
			cost.source2 = (ulong)r.source2;
			cost.source3 = (ulong)r.source3;
			cost.source4 = (ulong)r.source4;
			cost.source5 = (ulong)r.source5;
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspUnionSourceHelp, ResultCode.NOT_ENOUGH_RESOURCES);
			}
			to.Give(cost);
			CsInfo rsp = reply(CmdID.RspUnionSourceHelp);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_union_source_help = new CmdRspUnionSourceHelp();
			rsp.ext_info.rsp_union_source_help.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Posts the player's request for help with a timer (type and id as the client names it) on
		/// the alliance's help list, standing until that timer's end; every member hears of it.
		/// </summary>
		private CsInfo unionNeedSpeed(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUnionNeedSpeed r = req.req_union_need_speed;
			DBUnionData u = allianceOf(p);
			if (u == null || r == null)
			{
				return reply(CmdID.RspUnionSpeedListChange, ResultCode.INVALID_REQUEST);
			}
			UnionHelpInfo help = _world.AddHelp(u, p, r.type, r.id, HELP_MAX);
			ProgressInfo timer = helpedTimer(p, help);
			help.end_time = timer == null ? 0 : timer.begin + timer.totaltime;
			noticeMembers(u, () => helpChange(help, HELP_SET));
			return null;
		}

		/// <summary>
		/// The player helps each listed request of its alliance once (its own and full ones are
		/// passed over); a request helped by its most members leaves the list. Every member hears of
		/// each change, and each help takes time off the requester's timer.
		/// </summary>
		private CsInfo unionSpeed(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUnionSpeed r = req.req_union_speed;
			DBUnionData u = allianceOf(p);
			if (u == null || r == null)
			{
				return reply(CmdID.RspUnionSpeedListChange, ResultCode.INVALID_REQUEST);
			}
			foreach (CSUnionSpeedInfo one in r.union_help_inst_list)
			{
				UnionHelpInfo help = _world.Help(u, p, one.help_inst);
				if (help != null)
				{
					int type = help.uin_list.Count >= help.max_num ? HELP_REMOVED : HELP_SET;
					noticeMembers(u, () => helpChange(help, type));
					speedHelped(help);
				}
			}
			return null;
		}

		/// <summary>
		/// Takes HELP_SECONDS off the requester's timer that the help request names (no further than
		/// its end) and tells the requester's client as a speed-up without an item.
		/// </summary>
		private void speedHelped(UnionHelpInfo help)
		{
			Player to = _world.FindPlayer(help.uin);
			ProgressInfo timer = to == null ? null : helpedTimer(to, help);
			if (timer == null)
			{
				return;
			}
			int left = (int)timer.totaltime - (int)(World.Now - timer.begin) - timer.speedtime;
			timer.speedtime += System.Math.Max(System.Math.Min(left, HELP_SECONDS), 0);
			CsInfo info = reply(CmdID.RspProgressSpeed);
			info.rsp_progress_speed = new CmdRspProgressSpeed();
			info.rsp_progress_speed.progress_info = ProtoBuf.Serializer.DeepClone(timer);
			info.rsp_progress_speed.svr_time = World.Now;
			notice(to.Uin, info);
		}

		/// <summary>
		/// Takes off the list of the player's alliance each help request whose timer has ended (run,
		/// sped or helped to its end, or stopped); every member hears of it.
		/// </summary>
		private void helpsEnded(Player p)
		{
			DBUnionData u = allianceOf(p);
			foreach (UnionHelpInfo help in u == null ? new UnionHelpInfo[0] : u.help_list.ToArray())
			{
				Player to = _world.FindPlayer(help.uin);
				ProgressInfo timer = to == null ? null : helpedTimer(to, help);
				if (timer == null || timeUp(timer))
				{
					u.help_list.Remove(help);
					noticeMembers(u, () => helpChange(help, HELP_REMOVED));
				}
			}
		}

		/// <summary>
		/// The timer a help request names, as the client asks: a research by its technology (type 2),
		/// the troops' healing (5), the defences' repair (6), else a building's by its inst (1, 3, 4);
		/// null if none runs.
		/// </summary>
		private static ProgressInfo helpedTimer(Player p, UnionHelpInfo help)
		{
			List<ProgressInfo> timers = p.UserData.progress_info.progress_info;
			switch (help.type)
			{
				case 2:
					return timers.Find(t => t.type == ProgressType.ReseacheProgress && t.param == help.id.ToString());
				case 5:
					return timers.Find(t => t.type == ProgressType.RepairProgrss);
				case 6:
					return timers.Find(t => t.type == ProgressType.DefenceRepairProgress);
			}
			BuildingBaseInfo b = p.UserData.building_info.building_list.Find(i => i.inst == help.id);
			return b == null ? null : buildTimer(p, b.pos);
		}

		/// <summary>
		/// A RspUnionSpeedListChange of one help request.
		/// </summary>
		private static CsInfo helpChange(UnionHelpInfo help, int type)
		{
			CsInfo info = reply(CmdID.RspUnionSpeedListChange);
			info.rsp_union_speed_list_change = new CmdRspUnionSpeedListChange();
			UnionSpeedChangeInfo change = new UnionSpeedChangeInfo();
			change.type = type;
			change.helpInfo = ProtoBuf.Serializer.DeepClone(help);
			info.rsp_union_speed_list_change.change_info_list.Add(change);
			return info;
		}

		/// <summary>
		/// The message board of an alliance, oldest first.
		/// </summary>
		private CsInfo getUnionComment(FrameConnection c, CsInfo req)
		{
			CmdReqGetUnionComment r = req.ext_info != null ? req.ext_info.req_get_union_comment : null;
			DBUnionData u = r == null ? null : _world.FindAlliance(r.union_id);
			if (u == null)
			{
				return reply(CmdID.RspGetUnionComment, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspGetUnionComment);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_union_comment = new CmdRspGetUnionComment();
			rsp.ext_info.rsp_get_union_comment.union_id = u.union_id;
			rsp.ext_info.rsp_get_union_comment.union_speak_info.AddRange(_world.Comments(u));
			return rsp;
		}

		/// <summary>
		/// Posts the player's message on an alliance's board, signed with its own alliance.
		/// </summary>
		private CsInfo sendUnionComment(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqSendUnionComment r = req.ext_info != null ? req.ext_info.req_send_union_comment : null;
			DBUnionData to = r == null ? null : _world.FindAlliance(r.to_union_id);
			if (p == null || to == null || string.IsNullOrEmpty(r.content))
			{
				return reply(CmdID.RspSendUnionComment, ResultCode.INVALID_REQUEST);
			}
			UnionSpeakInfo said = _world.AddComment(to, p, allianceOf(p), r.content);
			CsInfo rsp = reply(CmdID.RspSendUnionComment);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_send_union_comment = new CmdRspSendUnionComment();
			rsp.ext_info.rsp_send_union_comment.union_speak_info = said;
			return rsp;
		}

		/// <summary>
		/// Mutes, or unmutes if already muted, a player (type 2) or an alliance (type 1) in the
		/// player's alliance's chat.
		/// </summary>
		private CsInfo refuseSpeak(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqRefuseSpeak r = req.req_refuse_speak;
			DBUnionData u = allianceOf(p);
			if (u == null || r == null)
			{
				return reply(CmdID.RspRefuseSpeak, ResultCode.INVALID_REQUEST);
			}
			_world.ToggleMute(u, r.type, r.id);
			CsInfo rsp = reply(CmdID.RspRefuseSpeak);
			rsp.rsp_refuse_speak = new CmdRspRefuseSpeak();
			rsp.rsp_refuse_speak.type = r.type;
			rsp.rsp_refuse_speak.id = r.id;
			return rsp;
		}
	}
}
