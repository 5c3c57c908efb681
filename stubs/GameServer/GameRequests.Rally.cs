// Stand-in for the game's server: the answers of the alliance rally jobs.
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// The gathering time of a rally, in seconds, by the time choice of ChooseMassTimeView (1-based
		/// toggle order; 0, no toggle on, takes the first), as MassSession.massTime shows them.
		/// </summary>
		private static readonly int[] RALLY_SECONDS = { 300, 300, 900, 1800, 3600, 28800 };
		/// <summary>
		/// RspNoticeUnionFight.type: 1 adds or replaces the rally, any other value removes it.
		/// </summary>
		private const int RALLY_SET = 1;
		private const int RALLY_GONE = 2;
		/// <summary>
		/// The places of a rally (its creator's and two to join), as the game's own sample rallies
		/// hold (FillNullLoginInfoManager); the slot item opens more.
		/// </summary>
		private const int RALLY_PLACES = 3;
		/// <summary>
		/// The item (items_c, func 16) that opens one more place in a rally (UnlockMassFieldView).
		/// </summary>
		private const int RALLY_SLOT_ITEM = 43;
		/// <summary>
		/// The march action (ArmyActionType) of troops joining a rally.
		/// </summary>
		private const int MASS_ACTION = 6;
		/// <summary>
		/// The Miracle stands at the centre of each kingdom's 512-tile map.
		/// </summary>
		internal const int MIRACLE_X = 256;
		internal const int MIRACLE_Y = 256;
		/// <summary>
		/// A finished nuke: SuperWeaponInfo type 1 with status 2 (see GameRequests.City.cs).
		/// </summary>
		private const int NUKE = 1;
		private const int NUKE_READY = 2;

		partial void addRallyAnswers()
		{
			_answers[CmdID.ReqUnionFightBegin] = rallyBegin;
			_answers[CmdID.ReqUnionAttack] = rallyAttack;
			_answers[CmdID.ReqUnionFightCancel] = rallyCancel;
			_answers[CmdID.ReqUnlockFileAndSendTroop] = rallyUnlockAndJoin;
			_answers[CmdID.ReqUnionArmySpeed] = rallySpeed;
			_answers[CmdID.ReqGetCenterData] = centerData;
			_answers[CmdID.ReqAppointed] = appointed;
			_answers[CmdID.ReqNuclearAlunch] = nuclearLaunch;
			_answers[CmdID.ReqUnionArmyHelp] = reinforceMiracle;
		}

		/// <summary>
		/// Starts a rally of the asker's alliance against a player's city (or the place pos names):
		/// the creator's troops wait at home in the rally, which gathers for the chosen time. Every
		/// member is told by RspNoticeUnionFight. Refused without an alliance, with a rally of one's
		/// own already gathering, or without the troops sent.
		/// </summary>
		private CsInfo rallyBegin(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUnionFightBegin r = req.req_union_fight_begin;
			DBUnionData union = p != null ? _world.FindAlliance(p.UnionId) : null;
			if (r == null || union == null || union.union_attack_list.Exists(a => a.create_user == p.Uin) || !p.TakeTroops(r.army_desc))
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.INVALID_REQUEST);
			}
			Player target = _world.FindPlayer(r.target_user);
			UnionAttack rally = new UnionAttack();
			rally.create_user = p.Uin;
			rally.attack_user = r.target_user;
			rally.attack_pos = r.pos ?? (target != null ? target.BaseInfo.city_position : p.BaseInfo.city_position);
			rally.move_pos = p.BaseInfo.city_position;
			rally.start_time = World.Now;
			rally.duration = RALLY_SECONDS[r.time_type >= 0 && r.time_type < RALLY_SECONDS.Length ? r.time_type : 0];
			rally.hero_index = r.hero_flag;
			rally.max_user = RALLY_PLACES;
			rally.max_army = buildingScale(p, BuildingType.COMMAND_DURING_CENTER, "warroom_c", "warroom_buildid", "warroom_scale");
			// The main army (the creator's troops; the joiners' are in add_army) sets off (progress
			// begun) only when the rally is launched.
			rally.main_army = rallyArmy(p, r.army_desc);
			rally.main_army.progress_info.begin = 0;
			union.union_attack_list.Add(rally);
			tellRally(union, rally, RALLY_SET);
			return null;
		}

		/// <summary>
		/// Launches the asker's gathering rally: all its troops march with the main army, reach the
		/// target after MARCH_SECONDS and are home again MARCH_SECONDS later, when the rally ends.
		/// </summary>
		private CsInfo rallyAttack(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData union = p != null ? _world.FindAlliance(p.UnionId) : null;
			UnionAttack rally = union != null ? union.union_attack_list.Find(a => a.create_user == p.Uin) : null;
			if (rally == null || rally.main_army.progress_info.begin != 0)
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.INVALID_REQUEST);
			}
			rally.main_army.progress_info.begin = World.Now;
			rally.main_army.progress_info.totaltime = 2 * MARCH_SECONDS;
			tellRally(union, rally, RALLY_SET);
			later(2 * MARCH_SECONDS, () => endRally(union, rally));
			return null;
		}

		/// <summary>
		/// Disbands the asker's rally: each joined army goes home with its troops.
		/// </summary>
		private CsInfo rallyCancel(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			DBUnionData union = p != null ? _world.FindAlliance(p.UnionId) : null;
			UnionAttack rally = union != null ? union.union_attack_list.Find(a => a.create_user == p.Uin) : null;
			if (rally == null)
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.INVALID_REQUEST);
			}
			endRally(union, rally);
			return null;
		}

		/// <summary>
		/// Opens one more place in an ally's gathering rally for a slot item and joins it (rallyJoin).
		/// </summary>
		private CsInfo rallyUnlockAndJoin(FrameConnection c, CsInfo req)
		{
			CmdReqUnlockFileAndSendTroop r = req.ext_info != null ? req.ext_info.req_unlock_file_and_sendTroop : null;
			return rallyJoin(me(c, req), r != null ? r.army_info : null, true);
		}

		/// <summary>
		/// Joins an ally's gathering rally (the one gathering at the march's target) in a free place
		/// (a march of type MASS_ACTION) or, for a slot item, in one more place (unlock): the asker's
		/// troops march there (told by RspArmyInfoChange, as any march) and wait in the rally from
		/// their arrival (rallyArrive). The members are told by RspNoticeUnionFight and the asker of the
		/// item by RspNoticeCashOrGoodsUpdate. Refused without such a rally or when in it already,
		/// without the item, or without the troops sent.
		/// </summary>
		private CsInfo rallyJoin(Player p, ArmyInfo army, bool unlock)
		{
			DBUnionData union = p != null ? _world.FindAlliance(p.UnionId) : null;
			ArmyShowInfo show = army != null ? army.show_info : null;
			UnionAttack rally = union != null && show != null && show.target != null
				? union.union_attack_list.Find(a => a.move_pos.x == show.target.x && a.move_pos.y == show.target.y && a.main_army.progress_info.begin == 0)
				: null;
			if (rally == null || rally.create_user == p.Uin || rally.add_army.Exists(a => a.uin == p.Uin))
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.INVALID_REQUEST);
			}
			if (unlock && p.ItemCount(RALLY_SLOT_ITEM) <= 0)
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.NOT_ENOUGH_ITEMS);
			}
			if (!p.TakeTroops(army.army_desc))
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.INVALID_REQUEST);
			}
			if (unlock)
			{
				rally.max_user++;
				itemChanged(p, p.AddItem(RALLY_SLOT_ITEM, -1));
			}
			UnionArmy joined = rallyArmy(p, army.army_desc);
			joined.progress_info.totaltime = MARCH_SECONDS;
			rally.add_army.Add(joined);
			show.type = MASS_ACTION;
			show.id = p.Uin;
			show.name = p.BaseInfo.user_name;
			show.from = p.BaseInfo.city_position;
			show.inst_id = joined.army_inst_id;
			show.union_id = p.UnionId;
			p.UserData.army_info.out_army.Add(army);
			march(p, army, MARCH_OUT);
			rallyArrive(p, army, MARCH_SECONDS);
			tellRally(union, rally, RALLY_SET);
			return null;
		}

		/// <summary>
		/// A march joining a rally reaches the rally point in seconds, unless sped up since or gone:
		/// it leaves the road, its troops stay in the rally.
		/// </summary>
		private void rallyArrive(Player p, ArmyInfo army, int seconds)
		{
			int leg = nextLeg(army);
			later(seconds, () =>
			{
				if (onLeg(army, leg) && _legs.Remove(army) && p.UserData.army_info.out_army.Remove(army))
				{
					army.show_info.status = 0;
					offRoad(p, army);
				}
			});
		}

		/// <summary>
		/// Speeds up an ally's (or one's own) march joining a rally of the asker's alliance, named by
		/// its owner and instance, with an item from the asker's bag: item_param1 ten-thousandths of
		/// its time left come off its march and its progress in the rally, and it arrives that much
		/// sooner. The owner is told by RspArmyInfoChange, the members by RspNoticeUnionFight, the asker
		/// of the item by RspNoticeCashOrGoodsUpdate. Refused without such a march or without the item.
		/// </summary>
		private CsInfo rallySpeed(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUnionArmySpeed r = req.ext_info != null ? req.ext_info.req_union_army_speed : null;
			DBUnionData union = p != null && r != null ? _world.FindAlliance(p.UnionId) : null;
			UnionAttack rally = union != null ? union.union_attack_list.Find(a => a.add_army.Exists(j => j.uin == r.army_user && j.army_inst_id == r.army_inst_id)) : null;
			Player owner = rally != null ? _world.FindPlayer(r.army_user) : null;
			ArmyInfo army = owner != null ? owner.UserData.army_info.out_army.Find(a => a.show_info.type == MASS_ACTION && a.show_info.inst_id == r.army_inst_id) : null;
			if (army == null)
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.INVALID_REQUEST);
			}
			if (p.ItemCount(r.item_id) <= 0)
			{
				return reply(CmdID.RspNoticeUnionFight, ResultCode.NOT_ENOUGH_ITEMS);
			}
			itemChanged(p, p.AddItem(r.item_id, -1));
			ProgressInfo timer = rally.add_army.Find(j => j.uin == r.army_user && j.army_inst_id == r.army_inst_id).progress_info;
			int left = Math.Max(army.show_info.begin_time + army.show_info.total_time - (int)World.Now, 0);
			int cut = left * itemConf(r.item_id).nParam / 10000;
			army.show_info.total_time -= cut;
			timer.totaltime -= (uint)cut;
			CsInfo n = reply(CmdID.RspArmyInfoChange);
			n.ext_info = new CsExtInfo();
			n.ext_info.rsp_army_info_change = new CmdRspArmyInfoChange();
			n.ext_info.rsp_army_info_change.armyinfo_list = army;
			n.ext_info.rsp_army_info_change.progress_info.Add(timer);
			notice(owner.Uin, n);
			onMap(owner, army);
			rallyArrive(owner, army, left - cut);
			tellRally(union, rally, RALLY_SET);
			return null;
		}

		/// <summary>
		/// Tells the player its gems and the count of an item (RspNoticeCashOrGoodsUpdate).
		/// </summary>
		private void itemChanged(Player p, DBItemInfo item)
		{
			CsInfo goods = reply(CmdID.RspNoticeCashOrGoodsUpdate);
			goods.ext_info = new CsExtInfo();
			goods.ext_info.rsp_notice_cash_or_goods_update = new CmdRspNoticeCashOrGoodsUpdate();
			goods.ext_info.rsp_notice_cash_or_goods_update.cash = p.BaseInfo.cash;
			goods.ext_info.rsp_notice_cash_or_goods_update.item_list.Add(item);
			notice(p.Uin, goods);
		}

		/// <summary>
		/// Takes the rally off its alliance and sends the creator's and each joined army's troops home.
		/// </summary>
		private void endRally(DBUnionData union, UnionAttack rally)
		{
			if (!union.union_attack_list.Remove(rally))
			{
				return;
			}
			foreach (UnionArmy a in new List<UnionArmy>(rally.add_army) { rally.main_army })
			{
				Player owner = _world.FindPlayer(a.uin);
				if (owner != null)
				{
					owner.ReturnTroops(a.army_list);
				}
			}
			tellRally(union, rally, RALLY_GONE);
		}

		/// <summary>
		/// A player's army in a rally, its march keyed as the client keys armies (uin_instance).
		/// </summary>
		private static UnionArmy rallyArmy(Player p, List<ArmyDesc> troops)
		{
			UnionArmy a = new UnionArmy();
			a.uin = p.Uin;
			a.army_inst_id = ++p.UserData.army_info.army_inst;
			a.army_list.AddRange(troops);
			a.progress_info = new ProgressInfo();
			a.progress_info.type = ProgressType.ArmyProgress;
			a.progress_info.param = p.Uin + "_" + a.army_inst_id;
			a.progress_info.begin = World.Now;
			return a;
		}

		/// <summary>
		/// Tells every member of the alliance that the rally was set (RALLY_SET) or is gone.
		/// </summary>
		private void tellRally(DBUnionData union, UnionAttack rally, int type)
		{
			foreach (DBUnionUser u in union.user_list)
			{
				CsInfo n = reply(CmdID.RspNoticeUnionFight);
				n.rsp_notice_union_fight = new CmdRspNoticeUnionFight();
				n.rsp_notice_union_fight.type = type;
				n.rsp_notice_union_fight.union_fight_info = rally;
				notice(u.user_id, n);
			}
		}

		/// <summary>
		/// The Miracle of kingdom k (the centre of its map): its garrison and the personal titles
		/// handed out there.
		/// </summary>
		private CsInfo centerData(FrameConnection c, CsInfo req)
		{
			CmdReqGetCenterData r = req.ext_info != null ? req.ext_info.req_get_center_data : null;
			if (r == null)
			{
				return reply(CmdID.RspGetCenterData, ResultCode.INVALID_REQUEST);
			}
			CenterData d = new CenterData();
			d.position = new Position { k = r.k, x = MIRACLE_X, y = MIRACLE_Y };
			d.title_list.AddRange(_world.KingdomTitles(r.k));
			d.army_list.AddRange(_world.MiracleGarrison(r.k));
			// The Miracle has no army of its own (ReinforceConfirmView counts it).
			d.main_army = new ArmyInfo();
			CsInfo rsp = reply(CmdID.RspGetCenterData);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_center_data = new CmdRspGetCenterData();
			rsp.ext_info.rsp_get_center_data.center_data = d;
			return rsp;
		}

		/// <summary>
		/// Grants a personal title of kingdom k to a player; the title's former holder loses it, and
		/// granting it to its holder takes it away. The asker, the new holder and the former one are
		/// told by RspNoticeAppointed (the client has no reply for the request).
		/// </summary>
		private CsInfo appointed(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqAppointed r = req.ext_info != null ? req.ext_info.req_appointed : null;
			Player target = r != null ? _world.FindPlayer(r.own) : null;
			if (p == null || target == null || r.title_id == 0)
			{
				return reply(CmdID.RspNoticeAppointed, ResultCode.INVALID_REQUEST);
			}
			List<TitleInfo> titles = _world.KingdomTitles(r.k);
			TitleInfo held = titles.Find(t => t.title_id == r.title_id);
			CmdRspNoticeAppointed n = new CmdRspNoticeAppointed();
			n.type = r.type;
			n.title_id = r.title_id;
			if (held != null)
			{
				titles.Remove(held);
				n.kick = held.own;
				Player former = _world.FindPlayer(held.own);
				if (former != null)
				{
					former.BaseInfo.title_id = 0;
				}
			}
			if (held == null || held.own != target.Uin)
			{
				titles.Add(new TitleInfo { title_id = r.title_id, own = target.Uin });
				target.BaseInfo.title_id = r.title_id;
				n.own = target.Uin;
			}
			foreach (int uin in new HashSet<int> { p.Uin, n.own, n.kick })
			{
				if (uin != 0)
				{
					CsInfo info = reply(CmdID.RspNoticeAppointed);
					info.ext_info = new CsExtInfo();
					info.ext_info.rsp_appointed = n;
					notice(uin, info);
				}
			}
			return null;
		}

		/// <summary>
		/// Fires the asker's finished nuke at a city: the nuke is used up (nothing is hit, no combat
		/// model). Refused without a finished nuke.
		/// </summary>
		private CsInfo nuclearLaunch(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqNuclearAlunch r = req.ext_info != null ? req.ext_info.req_nuclearAlunch : null;
			SuperWeaponInfo nuke = p != null ? p.UserData.super_weapon_info.super_weapon_list.Find(w => w.type == NUKE && w.status == NUKE_READY) : null;
			if (r == null || nuke == null)
			{
				return reply(CmdID.RspNuclearAlunch, ResultCode.INVALID_REQUEST);
			}
			p.UserData.super_weapon_info.super_weapon_list.Remove(nuke);
			CsInfo rsp = reply(CmdID.RspNuclearAlunch);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_nuclearAlunch = new CmdRspNuclearAlunch();
			rsp.ext_info.rsp_nuclearAlunch.target = r.target;
			rsp.ext_info.rsp_nuclearAlunch.targe_user = r.targe_user;
			return rsp;
		}

		/// <summary>
		/// Sends troops to reinforce a kingdom's Miracle: they march there (told by RspArmyInfoChange,
		/// as any march) and join the Miracle's garrison on arrival; any other target is a member's
		/// city (reinforceCity). Refused without the troops sent.
		/// </summary>
		private CsInfo reinforceMiracle(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUnionArmyHelp r = req.req_union_army_help;
			if (p != null && r != null && r.target_pos != null && (r.target_pos.x != MIRACLE_X || r.target_pos.y != MIRACLE_Y))
			{
				return reinforceCity(p, r);
			}
			if (p == null || r == null || r.target_pos == null || !p.TakeTroops(r.army_list))
			{
				return reply(CmdID.RspArmyAction, ResultCode.INVALID_REQUEST);
			}
			reinforceMarch(p, r.army_list, r.target_pos, army => _world.MiracleGarrison(r.target_pos.k).Add(army));
			return null;
		}

		/// <summary>
		/// Takes what a march sends from the city: the missiles of the city's tactics (told to the
		/// client by RspTacticsMissileInfo) for a missile strike, else soldiers. False, with nothing
		/// taken, when the city has too few.
		/// </summary>
		private bool takeMarch(Player p, ArmyInfo army)
		{
			if (army.show_info.type != MISSILE_ACTION)
			{
				return p.TakeTroops(army.army_desc);
			}
			List<DefenceInfo> missiles = p.UserData.tactics_missile.defence_list;
			if (!army.army_desc.TrueForAll(t => t.soldier_num >= 0 && missiles.Exists(m => m.id == t.soldier_type && m.num >= t.soldier_num)))
			{
				return false;
			}
			foreach (ArmyDesc t in army.army_desc)
			{
				missiles.Find(m => m.id == t.soldier_type).num -= t.soldier_num;
			}
			missiles.RemoveAll(m => m.num == 0);
			CsInfo n = reply(CmdID.RspTacticsMissileInfo);
			n.rsp_defence_info = new CmdRspDefenceInfo();
			n.rsp_defence_info.defence_info = p.UserData.tactics_missile;
			notice(p.Uin, n);
			return true;
		}
	}
}
