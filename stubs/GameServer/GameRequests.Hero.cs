// Stand-in for the game's server: the answers of the hero and player-profile jobs, and marches.
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// Seconds a march takes each way (out to its target, and back home).
		/// </summary>
		public const int MARCH_SECONDS = 3;
		/// <summary>
		/// ArmyShowInfo.status of a march on its way out; any other value is the way back.
		/// </summary>
		private const int MARCH_OUT = 1;
		private const int MARCH_BACK = 2;
		/// <summary>
		/// The item functions (items_c item_func) that add hero experience and hero energy (the
		/// lists of the client's AddHeroEnergyOrExpView).
		/// </summary>
		private const int FUNC_HERO_EXP = 25;
		private const int FUNC_HERO_ENERGY = 58;

		partial void addHeroAnswers()
		{
			_answers[CmdID.ReqHeroBuy] = heroBuy;
			_answers[CmdID.ReqHeroReborn] = heroReborn;
			_answers[CmdID.ReqHeroInfo] = heroInfo;
			_answers[CmdID.ReqHeroSKillLearn] = heroSkillLearn;
			_answers[CmdID.ReqHeroSkillClear] = heroSkillClear;
			_answers[CmdID.ReqHeroRealease] = heroRelease;
			_answers[CmdID.ReqHeroKill] = heroKill;
			_answers[CmdID.ReqArmyAction] = armyAction;
			_answers[CmdID.ReqGetHeroHistory] = heroHistory;
			_answers[CmdID.ReqChangeUserNotice] = changeUserNotice;
			_answers[CmdID.ReqChangeUserPic] = changeUserPic;
			_answers[CmdID.ReqGetUserComment] = getUserComment;
			_answers[CmdID.ReqSendUserComment] = sendUserComment;
			_answers[CmdID.ReqGetReplyComment] = getReplyComment;
			_answers[CmdID.ReqDelUserComment] = delUserComment;
		}

		/// <summary>
		/// Recruits the player's first hero; refused when the player already has one.
		/// </summary>
		private CsInfo heroBuy(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqHeroBuy r = req.ext_info != null ? req.ext_info.req_hero_buy : null;
			if (p == null || r == null || r.hero_id <= 0 || p.Hero.hero_id != 0)
			{
				return reply(CmdID.RspHeroBuy, ResultCode.INVALID_REQUEST);
			}
			p.RecruitHero(r.hero_id, r.hero_name);
			CsInfo rsp = reply(CmdID.RspHeroBuy);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_hero_buy = new CmdRspHeroBuy();
			rsp.ext_info.rsp_hero_buy.hero_info = p.Hero;
			rsp.ext_info.rsp_hero_buy.hero_count = p.UserData.hero_count;
			rsp.ext_info.rsp_hero_buy.hero_change_info = p.UserData.hero_change_info;
			rsp.ext_info.rsp_hero_buy.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Brings the dead hero back for the gems the client asks to pay; refused when the hero is
		/// not dead or the player lacks the gems.
		/// </summary>
		private CsInfo heroReborn(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqHeroReborn r = req.ext_info != null ? req.ext_info.req_hero_reborn : null;
			if (p == null || r == null || r.cash < 0 || p.Hero.status != Player.HERO_DEAD || !p.Pay(new Cost { cash = r.cash }))
			{
				return reply(CmdID.RspHeroReborn, ResultCode.INVALID_REQUEST);
			}
			p.SetHeroStatus(Player.HERO_FREE, null);
			CsInfo rsp = reply(CmdID.RspHeroReborn);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_hero_reborn = new CmdRspHeroReborn();
			rsp.ext_info.rsp_hero_reborn.hero_info = p.Hero;
			rsp.ext_info.rsp_hero_reborn.hero_count = p.UserData.hero_count;
			rsp.ext_info.rsp_hero_reborn.hero_change_info = p.UserData.hero_change_info;
			rsp.ext_info.rsp_hero_reborn.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// What a used hero item (ReqUseItem) gives: experience, with the levels it reaches and
		/// their skill points (herodata_c), told by RspHeroInfo; or energy up to the ceiling, told by
		/// RspHeroEnergyChange. Other items give nothing here.
		/// </summary>
		private void useHeroItem(Player p, int func, int amount)
		{
			DBHeroInfo h = p.Hero;
			HeroChangeInfo c = p.UserData.hero_change_info;
			if (func == FUNC_HERO_EXP && h.hero_id != 0)
			{
				h.hero_exp += amount;
				Dictionary<string, string> next;
				while ((next = Conf.Row("herodata_c", "HeroData", "hero_level", h.hero_level + 1)) != null
					&& h.hero_exp >= int.Parse(next["hero_totalexp"]))
				{
					h.hero_level++;
					h.fight_total_skill += int.Parse(next["hero_fightskillpoint"]);
					h.work_total_skill += int.Parse(next["hero_skillpoint"]);
				}
				c.hero_level = h.hero_level;
				c.hero_exp = h.hero_exp;
				CsInfo n = heroInfoReply(p);
				notice(p.Uin, n);
			}
			else if (func == FUNC_HERO_ENERGY && h.hero_id != 0)
			{
				h.energy = System.Math.Min(c.hero_energy_max, h.energy + amount);
				h.charge_energy_time = World.Now;
				c.hero_energy = h.energy;
				c.energy_charge_time = h.charge_energy_time;
				CsInfo n = reply(CmdID.RspHeroEnergyChange);
				n.ext_info1 = new CsExtInfo1();
				n.ext_info1.rsp_hero_energy_change = new CmdRspHeroEnergyChange();
				n.ext_info1.rsp_hero_energy_change.energy = h.energy;
				n.ext_info1.rsp_hero_energy_change.charge_energy_time = h.charge_energy_time;
				notice(p.Uin, n);
			}
		}

		/// <summary>
		/// A player's profile and hero, the asker's own or another's.
		/// </summary>
		private CsInfo heroInfo(FrameConnection c, CsInfo req)
		{
			CmdReqHeroInfo r = req.ext_info != null ? req.ext_info.req_hero_info : null;
			Player p = r != null ? _world.FindPlayer(r.user) : null;
			if (p == null)
			{
				return reply(CmdID.RspHeroInfo, ResultCode.NO_SUCH_ACCOUNT);
			}
			return heroInfoReply(p);
		}

		/// <summary>
		/// The RspHeroInfo of player p: profile and hero.
		/// </summary>
		private static CsInfo heroInfoReply(Player p)
		{
			CmdRspHeroInfo h = new CmdRspHeroInfo();
			h.user = p.Uin;
			h.hero_info = p.Hero;
			h.hero_count = p.UserData.hero_count;
			h.hero_change_info = p.UserData.hero_change_info;
			h.union_id = p.UnionId;
			h.vip_level = p.UserData.vip_info.vip_level;
			h.user_name = p.BaseInfo.user_name;
			h.notice = p.BaseInfo.notice;
			h.title_id = p.BaseInfo.title_id;
			h.score = p.UserData.city_count.city_score;
			h.user_speak_num = p.LastCommentInst;
			CsInfo rsp = reply(CmdID.RspHeroInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_hero_info = h;
			return rsp;
		}

		/// <summary>
		/// Learns one hero skill; refused without a hero or without a skill point of its kind left.
		/// </summary>
		private CsInfo heroSkillLearn(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqHeroSKillLearn r = req.ext_info != null ? req.ext_info.req_hero_skill_learn : null;
			if (p == null || r == null || p.Hero.hero_id == 0 || !p.LearnSkill(r.id))
			{
				return reply(CmdID.RspHeroSkillLearn, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspHeroSkillLearn);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_hero_skill_learn = new CmdRspHeroSkillLearn();
			rsp.ext_info.rsp_hero_skill_learn.id = r.id;
			rsp.ext_info.rsp_hero_skill_learn.hero_change_info = p.UserData.hero_change_info;
			rsp.ext_info.rsp_hero_skill_learn.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Clears the learned skills of one kind (1 fight, 2 work) for one reset item from the bag;
		/// refused when the player has no such item.
		/// </summary>
		private CsInfo heroSkillClear(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqHeroSkillClear r = req.ext_info1 != null ? req.ext_info1.req_hero_skill_clear : null;
			if (p == null || r == null || p.ItemCount(r.item_id) <= 0)
			{
				return reply(CmdID.RspHeroSkillClear, ResultCode.INVALID_REQUEST);
			}
			DBItemInfo item = p.AddItem(r.item_id, -1);
			p.ClearSkills(r.type);
			CsInfo rsp = reply(CmdID.RspHeroSkillClear);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_hero_skill_clear = new CmdRspHeroSkillClear();
			rsp.ext_info1.rsp_hero_skill_clear.type = r.type;
			rsp.ext_info1.rsp_hero_skill_clear.hero_change_info = p.UserData.hero_change_info;
			rsp.ext_info1.rsp_hero_skill_clear.item_id = r.item_id;
			rsp.ext_info1.rsp_hero_skill_clear.item_num = item.item_num;
			rsp.ext_info1.rsp_hero_skill_clear.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Sets free the hero of user held in the asker's prison; the jailer and the hero's owner
		/// are told by notice (the client has no reply for it).
		/// </summary>
		private CsInfo heroRelease(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqHeroRealease r = req.ext_info != null ? req.ext_info.req_hero_realease : null;
			Player prisoner = r != null ? _world.FindPlayer(r.user) : null;
			if (p == null || prisoner == null || p.Prisoner(prisoner.Uin) == null)
			{
				return reply(CmdID.RspNoticeHeroRealease, ResultCode.INVALID_REQUEST);
			}
			p.UserData.prision.hero_list_.Remove(p.Prisoner(prisoner.Uin));
			prisoner.SetHeroStatus(Player.HERO_FREE, null);
			CsInfo n = reply(CmdID.RspNoticeHeroRealease);
			n.ext_info = new CsExtInfo();
			n.ext_info.rsp_notice_hero_realease = new CmdRspNoticeHeroRealease();
			n.ext_info.rsp_notice_hero_realease.realeaser = p.Uin;
			n.ext_info.rsp_notice_hero_realease.user = prisoner.Uin;
			notice(p.Uin, n);
			notice(prisoner.Uin, n);
			return null;
		}

		/// <summary>
		/// Executes the hero of user held in the asker's prison; told by notice as a release is.
		/// </summary>
		private CsInfo heroKill(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqHeroKill r = req.ext_info != null ? req.ext_info.req_hero_kill : null;
			Player prisoner = r != null ? _world.FindPlayer(r.user) : null;
			if (p == null || prisoner == null || p.Prisoner(prisoner.Uin) == null)
			{
				return reply(CmdID.RspNoticeHeroKill, ResultCode.INVALID_REQUEST);
			}
			_world.Execute(p, prisoner);
			CsInfo n = reply(CmdID.RspNoticeHeroKill);
			n.ext_info = new CsExtInfo();
			n.ext_info.rsp_notice_hero_kill = new CmdRspNoticeHeroKill();
			n.ext_info.rsp_notice_hero_kill.killer = p.Uin;
			n.ext_info.rsp_notice_hero_kill.user = prisoner.Uin;
			n.ext_info.rsp_notice_hero_kill.buff_end_time = (int)p.UserData.prision.buff_end_time;
			n.ext_info.rsp_notice_hero_kill.up_percent = p.UserData.prision.up_percent;
			n.ext_info.rsp_notice_hero_kill.status_time = (int)prisoner.Hero.status_time;
			notice(p.Uin, n);
			notice(prisoner.Uin, n);
			return null;
		}

		/// <summary>
		/// A march of any action type: the troops (and hero) leave the city and reach the target after
		/// MARCH_SECONDS, where arrive (GameRequests.World.cs) does what the action does and sends them
		/// home; each step is told by RspArmyInfoChange (the client has no reply for the request).
		/// A scout (which sends no troops) costs detected_cost of resource 5 (conf_config_c), told by
		/// RspCityStatusChange. Refused when the city lacks the troops sent or the scout's cost.
		/// </summary>
		private CsInfo armyAction(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			ArmyInfo army = req.req_armyaction != null ? req.req_armyaction.army_info : null;
			if (army != null && army.show_info != null && army.show_info.type == MASS_ACTION)
			{
				return rallyJoin(p, army, false);
			}
			if (p == null || army == null || army.show_info == null || army.show_info.target == null || !takeMarch(p, army))
			{
				return reply(CmdID.RspArmyAction, ResultCode.INVALID_REQUEST);
			}
			if (army.show_info.type == SPY_ACTION)
			{
				if (!p.Pay(new Cost { source5 = (ulong)confValue("conf_config_c", "conf_confname", "detected_cost", "conf_param") }))
				{
					return reply(CmdID.RspArmyAction, ResultCode.NOT_ENOUGH_RESOURCES);
				}
				citySources(p);
			}
			DBArmyDesc armies = p.UserData.army_info;
			ArmyShowInfo show = army.show_info;
			show.id = p.Uin;
			show.name = p.BaseInfo.user_name;
			show.from = p.BaseInfo.city_position;
			show.inst_id = ++armies.army_inst;
			show.union_id = p.UnionId;
			armies.out_army.Add(army);
			march(p, army, MARCH_OUT);
			later(MARCH_SECONDS, () => arrive(p, army));
			return null;
		}

		/// <summary>
		/// Sets the march's step (out, back, or 0 for home) from now and tells its owner.
		/// </summary>
		private void march(Player p, ArmyInfo army, int status)
		{
			army.show_info.status = status;
			army.show_info.type = status == 0 ? 0 : army.show_info.type;
			army.show_info.begin_time = (int)World.Now;
			army.show_info.total_time = status == 0 ? 0 : MARCH_SECONDS;
			CsInfo n = reply(CmdID.RspArmyInfoChange);
			n.ext_info = new CsExtInfo();
			n.ext_info.rsp_army_info_change = new CmdRspArmyInfoChange();
			n.ext_info.rsp_army_info_change.armyinfo_list = army;
			ProgressInfo timer = new ProgressInfo();
			timer.type = ProgressType.ArmyProgress;
			timer.param = p.Uin + "_" + army.show_info.inst_id;
			timer.begin = World.Now;
			timer.totaltime = (uint)army.show_info.total_time;
			n.ext_info.rsp_army_info_change.progress_info.Add(timer);
			notice(p.Uin, n);
			onMap(p, army);
		}

		/// <summary>
		/// The world's fallen heroes (the client sorts out the asker's own).
		/// </summary>
		private CsInfo heroHistory(FrameConnection c, CsInfo req)
		{
			CsInfo rsp = reply(CmdID.RspGetHeroHistory);
			rsp.rsp_get_herohistory = new CmdRspGetHeroHistory();
			rsp.rsp_get_herohistory.hero_history = new HeroHistory();
			rsp.rsp_get_herohistory.hero_history.hero_die_list.AddRange(_world.FallenHeroes);
			return rsp;
		}

		private CsInfo changeUserNotice(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqChangeUserNotice r = req.ext_info1 != null ? req.ext_info1.req_change_user_notice : null;
			if (p == null || r == null)
			{
				return reply(CmdID.RspChangeUserNotice, ResultCode.INVALID_REQUEST);
			}
			p.BaseInfo.notice = r.notice ?? string.Empty;
			CsInfo rsp = reply(CmdID.RspChangeUserNotice);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_change_user_notice = new CmdRspChangeUserNotice();
			rsp.ext_info1.rsp_change_user_notice.notice = p.BaseInfo.notice;
			return rsp;
		}

		/// <summary>
		/// Sets the player's head picture; an item named in the request is taken from the bag
		/// (refused if none is left).
		/// </summary>
		private CsInfo changeUserPic(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqChangeUserPic r = req.ext_info1 != null ? req.ext_info1.req_change_user_pic : null;
			if (p == null || r == null || r.pic <= 0 || (r.item_id != 0 && p.ItemCount(r.item_id) <= 0))
			{
				return reply(CmdID.RspChangeUserPic, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspChangeUserPic);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_change_user_pic = new CmdRspChangeUserPic();
			if (r.item_id != 0)
			{
				rsp.ext_info1.rsp_change_user_pic.item_num = p.AddItem(r.item_id, -1).item_num;
			}
			p.BaseInfo.user_pic = r.pic;
			rsp.ext_info1.rsp_change_user_pic.pic = r.pic;
			rsp.ext_info1.rsp_change_user_pic.item_id = r.item_id;
			rsp.ext_info1.rsp_change_user_pic.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// The comments of a board whose inst_id the request lists.
		/// </summary>
		private CsInfo getUserComment(FrameConnection c, CsInfo req)
		{
			CmdReqGetUserComment r = req.ext_info != null ? req.ext_info.req_get_user_comment : null;
			Player owner = r != null ? _world.FindPlayer(r.uin) : null;
			if (owner == null)
			{
				return reply(CmdID.RspGetUserComment, ResultCode.NO_SUCH_ACCOUNT);
			}
			CsInfo rsp = reply(CmdID.RspGetUserComment);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_user_comment = new CmdRspGetUserComment();
			rsp.ext_info.rsp_get_user_comment.uin = owner.Uin;
			rsp.ext_info.rsp_get_user_comment.user_speak_info.AddRange(owner.Comments.FindAll(s => r.index.Contains(s.inst_id)));
			return rsp;
		}

		/// <summary>
		/// Posts a comment on to_uin's board, written by the asker; refused when empty.
		/// </summary>
		private CsInfo sendUserComment(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqSendUserComment r = req.ext_info != null ? req.ext_info.req_send_user_comment : null;
			Player owner = r != null ? _world.FindPlayer(r.to_uin) : null;
			if (p == null || owner == null || string.IsNullOrEmpty(r.content))
			{
				return reply(CmdID.RspSendUserComment, ResultCode.INVALID_REQUEST);
			}
			UserSpeakInfo s = new UserSpeakInfo();
			s.inst_id = ++owner.LastCommentInst;
			s.user_id = p.Uin;
			s.user_name = p.BaseInfo.user_name;
			s.server_id = p.BaseInfo.base_k;
			s.speak_time = World.Now;
			s.desc = r.content;
			s.vip_level = p.UserData.vip_info.vip_level;
			s.user_pic = p.BaseInfo.user_pic;
			owner.Comments.Add(s);
			owner.BaseInfo.speak_num = owner.Comments.Count;
			if (owner != p)
			{
				owner.BaseInfo.unread_speak_num++;
			}
			CsInfo rsp = reply(CmdID.RspSendUserComment);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_send_user_comment = new CmdRspSendUserComment();
			rsp.ext_info.rsp_send_user_comment.to_uin = owner.Uin;
			rsp.ext_info.rsp_send_user_comment.user_speak_info = s;
			return rsp;
		}

		/// <summary>
		/// The comments of uin's board at the places the request lists, newest first (place 0),
		/// with the board's count.
		/// </summary>
		private CsInfo getReplyComment(FrameConnection c, CsInfo req)
		{
			CmdReqGetReplyComment r = req.ext_info1 != null ? req.ext_info1.req_get_reply_comment : null;
			Player owner = r != null ? _world.FindPlayer(r.uin) : null;
			if (owner == null)
			{
				return reply(CmdID.RspGetReplyComment, ResultCode.NO_SUCH_ACCOUNT);
			}
			CmdRspGetReplyComment list = new CmdRspGetReplyComment();
			list.total_speak_num = owner.Comments.Count;
			foreach (int place in r.index)
			{
				if (place >= 0 && place < owner.Comments.Count)
				{
					list.user_speak_info.Add(owner.Comments[owner.Comments.Count - 1 - place]);
				}
			}
			CsInfo rsp = reply(CmdID.RspGetReplyComment);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_reply_comment = list;
			return rsp;
		}

		/// <summary>
		/// Deletes a comment of to_uin's board; only the board's owner or the comment's writer may.
		/// </summary>
		private CsInfo delUserComment(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqDelUserComment r = req.ext_info != null ? req.ext_info.req_del_user_comment : null;
			Player owner = r != null ? _world.FindPlayer(r.to_uin) : null;
			UserSpeakInfo s = owner != null ? owner.Comments.Find(x => x.inst_id == r.index) : null;
			if (p == null || s == null || (p != owner && p.Uin != s.user_id))
			{
				return reply(CmdID.RspDelUserComment, ResultCode.INVALID_REQUEST);
			}
			owner.Comments.Remove(s);
			owner.BaseInfo.speak_num = owner.Comments.Count;
			CsInfo rsp = reply(CmdID.RspDelUserComment);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_del_user_comment = new CmdRspDelUserComment();
			rsp.ext_info.rsp_del_user_comment.index = r.index;
			return rsp;
		}
	}
}
