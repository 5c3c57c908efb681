// Stand-in for the game's server: the answers of the alliance jobs (create, find, join, recruit,
// leave, manage).
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// ReqCheckName types: an alliance's name, its tag, a player's name.
		/// </summary>
		private const int CHECK_UNION_NAME = 1;
		private const int CHECK_UNION_NICK = 2;
		private const int CHECK_USER_NAME = 3;
		/// <summary>
		/// RspUnionMemberChange types: 1 adds or replaces a member, any other removes one.
		/// </summary>
		private const int MEMBER_SET = 1;
		private const int MEMBER_REMOVED = 0;
		/// <summary>
		/// Renaming an alliance takes this item, or its price in gems (conf_goods_c); a new banner costs
		/// BANNER_PRICE gems (ALChangeImg3rdView).
		/// </summary>
		private const int RENAME_ITEM = 8;
		private const int RENAME_PRICE = 500;
		private const int BANNER_PRICE = 100;
		/// <summary>
		/// The gems of a player's first alliance (conf_config_c add_alliance_cash).
		/// </summary>
		private const int FIRST_ALLIANCE_CASH = 200;

		partial void addAllianceAnswers()
		{
			_answers[CmdID.ReqCheckName] = checkName;
			_answers[CmdID.ReqCreateUnion] = createUnion;
			_answers[CmdID.ReqGetUnionList] = unionList;
			_answers[CmdID.ReqSearchUnion] = searchUnion;
			_answers[CmdID.ReqGetUnionSimpleInfo] = unionSimpleInfo;
			_answers[CmdID.ReqUnionComplexInfo] = unionComplexInfo;
			_answers[CmdID.ReqJoinUnion] = joinUnion;
			_answers[CmdID.ReqCancelJoin] = cancelJoin;
			_answers[CmdID.ReqAgreeInvite] = agreeInvite;
			_answers[CmdID.ReqRefuseInvite] = refuseInvite;
			_answers[CmdID.ReqSearchUser] = searchUser;
			_answers[CmdID.ReqInviteUnion] = inviteUnion;
			_answers[CmdID.ReqCancelInvite] = cancelInvite;
			_answers[CmdID.ReqAgreeJoin] = agreeJoin;
			_answers[CmdID.ReqRefuseJoin] = refuseJoin;
			_answers[CmdID.ReqQuitUnion] = quitUnion;
			_answers[CmdID.ReqCancelUnion] = cancelUnion;
			_answers[CmdID.ReqChangeUnionNotice] = changeUnionNotice;
			_answers[CmdID.ReqChangeUnionName] = changeUnionName;
			_answers[CmdID.ReqChangeUnionInfo] = changeUnionInfo;
			_answers[CmdID.ReqOpenUnion] = openUnion;
			_answers[CmdID.ReqChangeLeader] = changeLeader;
			_answers[CmdID.ReqUnionChangeLevel] = changeLevel;
			_answers[CmdID.ReqKickMember] = kickMember;
		}

		/// <summary>
		/// The alliance the player is in, null if none.
		/// </summary>
		private DBUnionData allianceOf(Player p)
		{
			return p == null ? null : _world.FindAlliance(p.UnionId);
		}

		/// <summary>
		/// Sends a notice, made anew for each, to every member of the alliance but skip.
		/// </summary>
		private void noticeMembers(DBUnionData u, Func<CsInfo> make, int skip = 0)
		{
			foreach (DBUnionUser m in u.user_list)
			{
				if (m.user_id != skip)
				{
					notice(m.user_id, make());
				}
			}
		}

		/// <summary>
		/// Tells the members that one member joined, changed rank or left (RspUnionMemberChange).
		/// </summary>
		private void noticeMemberChange(DBUnionData u, DBUnionUser member, int type, int skip = 0)
		{
			Player p = _world.FindPlayer(member.user_id);
			noticeMembers(u, () =>
			{
				CsInfo info = reply(CmdID.RspUnionMemberChange);
				info.rsp_union_member_change = new CmdRspUnionMemberChange();
				info.rsp_union_member_change.type = type;
				info.rsp_union_member_change.user_info = ProtoBuf.Serializer.DeepClone(member);
				info.rsp_union_member_change.simple_info = p != null ? simpleInfo(p) : null;
				return info;
			}, skip);
		}

		/// <summary>
		/// The player now in alliance u, as the client takes both a new and a joined alliance
		/// (RspCreateUnion: union_data and the player's union_user_info), copied since a notice is
		/// written out after the world is let go.
		/// </summary>
		private CsInfo inAlliance(DBUnionData u, Player p)
		{
			CsInfo rsp = reply(CmdID.RspCreateUnion);
			rsp.rsp_create_union = new CmdRspCreateUnion();
			rsp.rsp_create_union.union_data = ProtoBuf.Serializer.DeepClone(u);
			rsp.rsp_create_union.union_user = ProtoBuf.Serializer.DeepClone(p.UserData.union_user_info);
			return rsp;
		}

		/// <summary>
		/// Puts p into u: p hears it as RspCreateUnion, the members before it as a member change.
		/// </summary>
		private void join(DBUnionData u, Player p)
		{
			firstAlliance(p);
			DBUnionUser m = _world.AddMember(u, p);
			noticeMemberChange(u, m, MEMBER_SET, p.Uin);
		}

		/// <summary>
		/// A player's first alliance gives it gems (the client tells of them when it reads union_join_flag 0).
		/// </summary>
		private void firstAlliance(Player p)
		{
			if (p.BaseInfo.union_join_flag != 0)
			{
				return;
			}
			p.Give(new Cost { cash = FIRST_ALLIANCE_CASH });
			cashNotice(p);
		}

		/// <summary>
		/// Tells the player its gems (RspNoticeCashOrGoodsUpdate).
		/// </summary>
		private void cashNotice(Player p)
		{
			CsInfo cash = reply(CmdID.RspNoticeCashOrGoodsUpdate);
			cash.ext_info = new CsExtInfo();
			cash.ext_info.rsp_notice_cash_or_goods_update = new CmdRspNoticeCashOrGoodsUpdate();
			cash.ext_info.rsp_notice_cash_or_goods_update.cash = p.BaseInfo.cash;
			notice(p.Uin, cash);
		}

		/// <summary>
		/// flag 1: the name is free. A player's name that is taken gives its uin (the mail address check).
		/// </summary>
		private CsInfo checkName(FrameConnection c, CsInfo req)
		{
			CmdReqCheckName r = req.req_check_name;
			if (r == null || string.IsNullOrEmpty(r.name))
			{
				return reply(CmdID.RspCheckName, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspCheckName);
			rsp.rsp_check_name = new CmdRspCheckName();
			rsp.rsp_check_name.type = r.type;
			rsp.rsp_check_name.name = r.name;
			if (r.type == CHECK_USER_NAME)
			{
				foreach (Player p in _world.Players.Values)
				{
					if (p.BaseInfo.user_name == r.name)
					{
						rsp.rsp_check_name.user_id = p.Uin;
					}
				}
				rsp.rsp_check_name.flag = rsp.rsp_check_name.user_id == 0 ? 1 : 0;
			}
			else
			{
				rsp.rsp_check_name.flag = _world.FindAlliance(r.name, r.type) == null ? 1 : 0;
			}
			return rsp;
		}

		private CsInfo createUnion(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqCreateUnion r = req.req_create_union;
			if (p == null || r == null || string.IsNullOrEmpty(r.name) || string.IsNullOrEmpty(r.nick) || p.UnionId != 0)
			{
				return reply(CmdID.RspCreateUnion, ResultCode.INVALID_REQUEST);
			}
			if (_world.FindAlliance(r.name, CHECK_UNION_NAME) != null || _world.FindAlliance(r.nick, CHECK_UNION_NICK) != null)
			{
				return reply(CmdID.RspCreateUnion, ResultCode.NAME_TAKEN);
			}
			firstAlliance(p);
			return inAlliance(_world.CreateAlliance(p, r.name, r.nick, r.word, r.pic, r.notice), p);
		}

		/// <summary>
		/// Every alliance of the asked kingdom, oldest first.
		/// </summary>
		private CsInfo unionList(FrameConnection c, CsInfo req)
		{
			CmdReqGetUnionList r = req.ext_info1 != null ? req.ext_info1.req_get_union_list : null;
			CsInfo rsp = reply(CmdID.RspGetUnionList);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_union_list = new CmdRspGetUnionList();
			foreach (DBUnionData u in _world.Alliances)
			{
				if (r == null || u.union_k == r.server_id)
				{
					rsp.ext_info1.rsp_get_union_list.union_id_list.Add(u.union_id);
				}
			}
			return rsp;
		}

		/// <summary>
		/// The alliances whose name or tag holds the keyword, any case.
		/// </summary>
		private CsInfo searchUnion(FrameConnection c, CsInfo req)
		{
			string key = req.req_search_union != null ? req.req_search_union.key_word ?? string.Empty : string.Empty;
			CsInfo rsp = reply(CmdID.RspSearchUnion);
			rsp.rsp_search_union = new CmdRspSearchUnion();
			foreach (DBUnionData u in _world.Alliances)
			{
				if (u.union_name.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0 || u.union_nick.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					rsp.rsp_search_union.union_id_list.Add(u.union_id);
				}
			}
			return rsp;
		}

		private CsInfo unionSimpleInfo(FrameConnection c, CsInfo req)
		{
			CmdReqGetUnionSimpleInfo r = req.ext_info != null ? req.ext_info.req_get_union_simple_info : null;
			CsInfo rsp = reply(CmdID.RspGetUnionSimpleInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_union_simple_info = new CmdRspGetUnionSimpleInfo();
			if (r == null)
			{
				return rsp;
			}
			foreach (int id in r.union_id_list)
			{
				DBUnionData u = _world.FindAlliance(id);
				if (u == null)
				{
					continue;
				}
				Player boss = _world.FindPlayer(u.union_boss);
				UnionSimpleInfo s = new UnionSimpleInfo();
				s.union_id = u.union_id;
				s.union_name = u.union_name;
				s.union_nick = u.union_nick;
				s.union_boss_id = u.union_boss;
				s.union_boss_name = boss != null ? boss.BaseInfo.user_name : string.Empty;
				s.union_member_num = u.user_list.Count;
				foreach (DBUnionUser m in u.user_list)
				{
					s.union_score += m.score;
					s.union_kill_num += m.kill_num;
				}
				s.gift_score = u.gift_score;
				s.notice = u.notice;
				s.union_pic = u.union_pic;
				s.word = u.word;
				s.union_server = u.union_k;
				rsp.ext_info.rsp_get_union_simple_info.union_simple_info_list.Add(s);
			}
			return rsp;
		}

		private CsInfo unionComplexInfo(FrameConnection c, CsInfo req)
		{
			CmdReqUnionComplexInfo r = req.ext_info != null ? req.ext_info.req_union_complex_info : null;
			CsInfo rsp = reply(CmdID.RspUnionComplexInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_union_complex_info = new CmdRspUnionComplexInfo();
			if (r == null)
			{
				return rsp;
			}
			foreach (int id in r.union_id_list)
			{
				DBUnionData u = _world.FindAlliance(id);
				if (u == null)
				{
					continue;
				}
				UnionComplexInfo s = new UnionComplexInfo();
				s.union_id = u.union_id;
				s.union_name = u.union_name;
				s.union_nick = u.union_nick;
				s.union_boss = u.union_boss;
				s.user_list.AddRange(u.user_list);
				s.notice = u.notice;
				s.gift_score = u.gift_score;
				s.desc = u.desc;
				s.union_pic = u.union_pic;
				s.word = u.word;
				s.union_count = u.union_count;
				rsp.ext_info.rsp_union_complex_info.union_complex_info_list.Add(s);
			}
			return rsp;
		}

		/// <summary>
		/// An open alliance takes the player at once; any other keeps the application for its members
		/// to decide (RspNoticeJoin to the applicant and the members).
		/// </summary>
		private CsInfo joinUnion(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = req.req_join_union != null ? _world.FindAlliance(req.req_join_union.union_id) : null;
			if (p == null || u == null || p.UnionId != 0)
			{
				return reply(CmdID.RspNoticeJoin, ResultCode.INVALID_REQUEST);
			}
			if (u.open_flag == 1)
			{
				join(u, p);
				return inAlliance(u, p);
			}
			if (!u.join_id_list.Contains(p.Uin))
			{
				u.join_id_list.Add(p.Uin);
				p.UserData.union_user_info.join_union.Add(u.union_id);
			}
			Func<CsInfo> joined = () =>
			{
				CsInfo info = reply(CmdID.RspNoticeJoin);
				info.rsp_notice_join = new CmdRspNoticeJoin();
				info.rsp_notice_join.union_id = u.union_id;
				info.rsp_notice_join.user_id = p.Uin;
				return info;
			};
			notice(p.Uin, joined());
			noticeMembers(u, joined);
			return null;
		}

		/// <summary>
		/// Ends an application or turns an applicant away (RspNoticeRefuseJoin to both sides).
		/// </summary>
		private void endApplication(DBUnionData u, Player p)
		{
			u.join_id_list.Remove(p.Uin);
			p.UserData.union_user_info.join_union.Remove(u.union_id);
			Func<CsInfo> refused = () =>
			{
				CsInfo info = reply(CmdID.RspNoticeRefuseJoin);
				info.rsp_notice_refuse_join = new CmdRspNoticeRefuseJoin();
				info.rsp_notice_refuse_join.refuse_union = u.union_id;
				info.rsp_notice_refuse_join.refuse_user = p.Uin;
				return info;
			};
			notice(p.Uin, refused());
			noticeMembers(u, refused);
		}

		/// <summary>
		/// Ends an invitation, refused or revoked (RspNoticeRefuseInvite to both sides).
		/// </summary>
		private void endInvitation(DBUnionData u, Player p)
		{
			u.invite_id_list.Remove(p.Uin);
			p.UserData.union_user_info.invite_union.Remove(u.union_id);
			Func<CsInfo> refused = () =>
			{
				CsInfo info = reply(CmdID.RspNoticeRefuseInvite);
				info.rsp_notice_refuse_invite = new CmdRspNoticeRefuseInvite();
				info.rsp_notice_refuse_invite.refuse_union = u.union_id;
				info.rsp_notice_refuse_invite.refuse_user = p.Uin;
				return info;
			};
			notice(p.Uin, refused());
			noticeMembers(u, refused);
		}

		private CsInfo cancelJoin(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqCancelJoin r = req.ext_info != null ? req.ext_info.req_cancel_join : null;
			DBUnionData u = r != null ? _world.FindAlliance(r.union_id) : null;
			if (p == null || u == null || !u.join_id_list.Contains(p.Uin))
			{
				return reply(CmdID.RspNoticeRefuseJoin, ResultCode.INVALID_REQUEST);
			}
			endApplication(u, p);
			return null;
		}

		private CsInfo agreeInvite(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = req.req_agree_invite != null ? _world.FindAlliance(req.req_agree_invite.union_id) : null;
			if (p == null || u == null || p.UnionId != 0 || !u.invite_id_list.Contains(p.Uin))
			{
				return reply(CmdID.RspCreateUnion, ResultCode.INVALID_REQUEST);
			}
			join(u, p);
			return inAlliance(u, p);
		}

		private CsInfo refuseInvite(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = req.req_refuse_invite != null ? _world.FindAlliance(req.req_refuse_invite.union_id) : null;
			if (p == null || u == null || !u.invite_id_list.Contains(p.Uin))
			{
				return reply(CmdID.RspNoticeRefuseInvite, ResultCode.INVALID_REQUEST);
			}
			endInvitation(u, p);
			return null;
		}

		/// <summary>
		/// The players whose name holds the keyword, any case.
		/// </summary>
		private CsInfo searchUser(FrameConnection c, CsInfo req)
		{
			string key = req.ext_info != null && req.ext_info.req_search_user != null ? req.ext_info.req_search_user.key_word ?? string.Empty : string.Empty;
			CsInfo rsp = reply(CmdID.RspSearchUser);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_search_user = new CmdRspSearchUser();
			foreach (Player p in _world.Players.Values)
			{
				if (p.BaseInfo.user_name.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					rsp.ext_info.rsp_search_user.user_id_list.Add(p.Uin);
				}
			}
			return rsp;
		}

		/// <summary>
		/// The invited player and the members hear of the invitation (RspNoticeInvite).
		/// </summary>
		private CsInfo inviteUnion(FrameConnection c, CsInfo req)
		{
			DBUnionData u = allianceOf(me(c, req));
			Player p = req.req_invite_union != null ? _world.FindPlayer(req.req_invite_union.invite_uin) : null;
			if (u == null || p == null || p.UnionId != 0)
			{
				return reply(CmdID.RspNoticeInvite, ResultCode.INVALID_REQUEST);
			}
			if (!u.invite_id_list.Contains(p.Uin))
			{
				u.invite_id_list.Add(p.Uin);
				p.UserData.union_user_info.invite_union.Add(u.union_id);
			}
			Func<CsInfo> invited = () =>
			{
				CsInfo info = reply(CmdID.RspNoticeInvite);
				info.rsp_notice_invite = new CmdRspNoticeInvite();
				info.rsp_notice_invite.union_id = u.union_id;
				info.rsp_notice_invite.user_id = p.Uin;
				return info;
			};
			notice(p.Uin, invited());
			noticeMembers(u, invited);
			return null;
		}

		private CsInfo cancelInvite(FrameConnection c, CsInfo req)
		{
			DBUnionData u = allianceOf(me(c, req));
			Player p = req.ext_info != null && req.ext_info.req_cancel_invite != null ? _world.FindPlayer(req.ext_info.req_cancel_invite.uin) : null;
			if (u == null || p == null || !u.invite_id_list.Contains(p.Uin))
			{
				return reply(CmdID.RspNoticeRefuseInvite, ResultCode.INVALID_REQUEST);
			}
			endInvitation(u, p);
			return null;
		}

		/// <summary>
		/// The applicant joins: it hears RspCreateUnion, the members a member change.
		/// </summary>
		private CsInfo agreeJoin(FrameConnection c, CsInfo req)
		{
			DBUnionData u = allianceOf(me(c, req));
			Player p = req.ext_info != null && req.ext_info.req_agree_join != null ? _world.FindPlayer(req.ext_info.req_agree_join.user_id) : null;
			if (u == null || p == null || p.UnionId != 0 || !u.join_id_list.Contains(p.Uin))
			{
				return reply(CmdID.RspUnionMemberChange, ResultCode.INVALID_REQUEST);
			}
			join(u, p);
			notice(p.Uin, inAlliance(u, p));
			return null;
		}

		private CsInfo refuseJoin(FrameConnection c, CsInfo req)
		{
			DBUnionData u = allianceOf(me(c, req));
			Player p = req.req_refuse_join != null ? _world.FindPlayer(req.req_refuse_join.user) : null;
			if (u == null || p == null || !u.join_id_list.Contains(p.Uin))
			{
				return reply(CmdID.RspNoticeRefuseJoin, ResultCode.INVALID_REQUEST);
			}
			endApplication(u, p);
			return null;
		}

		/// <summary>
		/// A member leaves; the others see it go. (The game has the leader disband instead; a leader
		/// that leaves all the same ends an alliance it is alone in, else hands it to the member of
		/// highest rank.)
		/// </summary>
		private CsInfo quitUnion(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			if (u == null)
			{
				return reply(CmdID.RspQuitUnion, ResultCode.INVALID_REQUEST);
			}
			DBUnionUser m = _world.FindMember(u, p.Uin);
			_world.RemoveMember(u, p);
			if (u.user_list.Count == 0)
			{
				_world.DisbandAlliance(u);
			}
			else if (u.union_boss == p.Uin)
			{
				DBUnionUser next = u.user_list[0];
				foreach (DBUnionUser other in u.user_list)
				{
					if (other.user_level > next.user_level)
					{
						next = other;
					}
				}
				next.user_level = World.LEADER_LEVEL;
				u.union_boss = next.user_id;
				noticeMemberChange(u, next, MEMBER_SET);
			}
			noticeMemberChange(u, m, MEMBER_REMOVED);
			CsInfo rsp = reply(CmdID.RspQuitUnion);
			rsp.rsp_quit_union = new CmdRspQuitUnion();
			return rsp;
		}

		/// <summary>
		/// The leader disbands the alliance: every member is out of it (RspQuitUnion).
		/// </summary>
		private CsInfo cancelUnion(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			if (u == null || u.union_boss != p.Uin)
			{
				return reply(CmdID.RspQuitUnion, ResultCode.INVALID_REQUEST);
			}
			noticeMembers(u, () =>
			{
				CsInfo info = reply(CmdID.RspQuitUnion);
				info.rsp_quit_union = new CmdRspQuitUnion();
				return info;
			});
			_world.DisbandAlliance(u);
			return null;
		}

		/// <summary>
		/// A member of rank 4 or more edits the announcement; every member gets the new one.
		/// </summary>
		private CsInfo changeUnionNotice(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			CmdReqChangeUnionNotice r = req.ext_info1 != null ? req.ext_info1.req_change_union_notice : null;
			if (u == null || r == null || _world.FindMember(u, p.Uin).user_level < 4)
			{
				return reply(CmdID.RspChangeUnionNotice, ResultCode.INVALID_REQUEST);
			}
			u.notice = r.notice ?? string.Empty;
			Func<CsInfo> changed = () =>
			{
				CsInfo info = reply(CmdID.RspChangeUnionNotice);
				info.ext_info1 = new CsExtInfo1();
				info.ext_info1.rsp_change_union_notice = new CmdRspChangeUnionNotice();
				info.ext_info1.rsp_change_union_notice.notice = u.notice;
				return info;
			};
			noticeMembers(u, changed, p.Uin);
			return changed();
		}

		/// <summary>
		/// New name and tag, refused when another alliance has either.
		/// </summary>
		private CsInfo changeUnionName(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			CmdReqChangeUnionName r = req.ext_info != null ? req.ext_info.req_change_union_name : null;
			if (u == null || r == null || string.IsNullOrEmpty(r.name) || string.IsNullOrEmpty(r.nick))
			{
				return reply(CmdID.RspChangeUnionName, ResultCode.INVALID_REQUEST);
			}
			DBUnionData byName = _world.FindAlliance(r.name, CHECK_UNION_NAME);
			DBUnionData byNick = _world.FindAlliance(r.nick, CHECK_UNION_NICK);
			if ((byName != null && byName != u) || (byNick != null && byNick != u))
			{
				return reply(CmdID.RspChangeUnionName, ResultCode.NAME_TAKEN);
			}
			if (p.ItemCount(RENAME_ITEM) > 0)
			{
				p.AddItem(RENAME_ITEM, -1);
			}
			else if (!p.Pay(new Cost { cash = RENAME_PRICE }))
			{
				return reply(CmdID.RspChangeUnionName, ResultCode.INVALID_REQUEST);
			}
			u.union_name = r.name;
			u.union_nick = r.nick;
			CsInfo rsp = reply(CmdID.RspChangeUnionName);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_change_union_name = new CmdRspChangeUnionName();
			rsp.ext_info.rsp_change_union_name.name = u.union_name;
			rsp.ext_info.rsp_change_union_name.nick = u.union_nick;
			rsp.ext_info.rsp_change_union_name.item_id = RENAME_ITEM;
			rsp.ext_info.rsp_change_union_name.item_num = p.ItemCount(RENAME_ITEM);
			rsp.ext_info.rsp_change_union_name.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Type 3 the description, 4 the banner, 5 the language; every member hears it
		/// (RspNoticeUnionInfoChange).
		/// </summary>
		private CsInfo changeUnionInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			CmdReqChangeUnionInfo r = req.ext_info != null ? req.ext_info.req_change_union_info : null;
			if (u == null || r == null || r.type < 3 || r.type > 5)
			{
				return reply(CmdID.RspNoticeUnionInfoChange, ResultCode.INVALID_REQUEST);
			}
			if (r.type == 3)
			{
				u.desc = r.info ?? string.Empty;
			}
			else if (r.type == 4)
			{
				if (!p.Pay(new Cost { cash = BANNER_PRICE }))
				{
					return reply(CmdID.RspNoticeUnionInfoChange, ResultCode.INVALID_REQUEST);
				}
				u.union_pic = r.param;
				cashNotice(p);
			}
			else
			{
				u.word = r.param;
			}
			noticeMembers(u, () =>
			{
				CsInfo info = reply(CmdID.RspNoticeUnionInfoChange);
				info.ext_info = new CsExtInfo();
				info.ext_info.rsp_notice_union_info_change = new CmdRspNoticeUnionInfoChange();
				info.ext_info.rsp_notice_union_info_change.type = r.type;
				info.ext_info.rsp_notice_union_info_change.info = r.info;
				info.ext_info.rsp_notice_union_info_change.param = r.param;
				info.ext_info.rsp_notice_union_info_change.change_user = p.Uin;
				return info;
			});
			return null;
		}

		/// <summary>
		/// Turns free recruitment (anyone may join at once) on or off.
		/// </summary>
		private CsInfo openUnion(FrameConnection c, CsInfo req)
		{
			DBUnionData u = allianceOf(me(c, req));
			if (u == null)
			{
				return reply(CmdID.RspOpenUnion, ResultCode.INVALID_REQUEST);
			}
			u.open_flag = u.open_flag == 1 ? 0 : 1;
			CsInfo rsp = reply(CmdID.RspOpenUnion);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_open_union = new CmdRspOpenUnion();
			rsp.ext_info.rsp_open_union.open_flag = u.open_flag;
			return rsp;
		}

		/// <summary>
		/// The leader hands the alliance to a member and takes that member's rank.
		/// </summary>
		private CsInfo changeLeader(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			DBUnionUser next = u != null && req.req_change_leader != null ? _world.FindMember(u, req.req_change_leader.new_leader) : null;
			if (next == null || u.union_boss != p.Uin || next.user_id == p.Uin)
			{
				return reply(CmdID.RspChangeLeader, ResultCode.INVALID_REQUEST);
			}
			DBUnionUser old = _world.FindMember(u, p.Uin);
			old.user_level = next.user_level;
			next.user_level = World.LEADER_LEVEL;
			u.union_boss = next.user_id;
			noticeMemberChange(u, old, MEMBER_SET);
			noticeMemberChange(u, next, MEMBER_SET);
			CsInfo rsp = reply(CmdID.RspChangeLeader);
			rsp.rsp_change_leader = new CmdRspChangeLeader();
			rsp.rsp_change_leader.new_leader = next.user_id;
			return rsp;
		}

		/// <summary>
		/// A member of higher rank sets a lower member's rank, below its own.
		/// </summary>
		private CsInfo changeLevel(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			CmdReqUnionChangeLevel r = req.req_union_change_level;
			DBUnionUser mine = u != null ? _world.FindMember(u, p.Uin) : null;
			DBUnionUser m = u != null && r != null ? _world.FindMember(u, r.user) : null;
			if (m == null || r.level < World.MEMBER_LEVEL || r.level >= mine.user_level || m.user_level >= mine.user_level)
			{
				return reply(CmdID.RspUnionMemberChange, ResultCode.INVALID_REQUEST);
			}
			m.user_level = r.level;
			noticeMemberChange(u, m, MEMBER_SET);
			return null;
		}

		/// <summary>
		/// A member of higher rank puts a member out: it hears RspQuitUnion, the others a member change.
		/// </summary>
		private CsInfo kickMember(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData u = allianceOf(p);
			CmdReqKickMember r = req.req_kick_member;
			DBUnionUser mine = u != null ? _world.FindMember(u, p.Uin) : null;
			DBUnionUser m = u != null && r != null ? _world.FindMember(u, r.kick_user) : null;
			if (m == null || m.user_level >= mine.user_level)
			{
				return reply(CmdID.RspUnionMemberChange, ResultCode.INVALID_REQUEST);
			}
			Player kicked = _world.FindPlayer(m.user_id);
			_world.RemoveMember(u, kicked);
			CsInfo quit = reply(CmdID.RspQuitUnion);
			quit.rsp_quit_union = new CmdRspQuitUnion();
			notice(kicked.Uin, quit);
			noticeMemberChange(u, m, MEMBER_REMOVED);
			return null;
		}
	}
}
