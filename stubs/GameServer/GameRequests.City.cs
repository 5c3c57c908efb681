// Stand-in for the game's server: the city's own answers (renames, the fund, super weapons, city
// monsters, reinforcements sent back).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// The rename items: 6 renames the city, 77 the hero.
		/// </summary>
		private const int CITY_RENAME_ITEM = 6;
		private const int HERO_RENAME_ITEM = 77;
		/// <summary>
		/// The fund's plans by bank_id 1..3: days a deposit runs, and the conf_config_c key of its
		/// interest (in 1/10000).
		/// </summary>
		private static readonly int[] FUND_DAYS = { 0, 7, 14, 30 };
		private const int DAY = 86400;
		/// <summary>
		/// Super weapon types (conf_superweapon_c prefix) and statuses as SWService reads them.
		/// </summary>
		private static readonly string[] WEAPON_NAMES = { string.Empty, "nuclear_", "shield_", "iron_" };
		private const int WEAPON_BUILDING = 1;
		private const int WEAPON_FINISHED = 2;
		private const int WEAPON_USING = 3;
		private const int WEAPON_SHIELD = 2;
		/// <summary>
		/// build_type of ReqBuildSuperWeapon: 1 at once for gems, 2 with a timer for resources.
		/// </summary>
		private const int BUILD_AT_ONCE = 1;

		partial void addCityAnswers()
		{
			_answers[CmdID.ReqChangeCityName] = reqChangeCityName;
			_answers[CmdID.ReqChangeHeroName] = reqChangeHeroName;
			_answers[CmdID.ReqCashStore] = reqCashStore;
			_answers[CmdID.ReqGetBankInfo] = reqGetBankInfo;
			_answers[CmdID.ReqBuildSuperWeapon] = reqBuildSuperWeapon;
			_answers[CmdID.ReqGetSuperWeaponInfo] = reqGetSuperWeaponInfo;
			_answers[CmdID.ReqSuperUse] = reqSuperUse;
			_answers[CmdID.ReqMonsterInsideAttack] = reqMonsterInsideAttack;
			_answers[CmdID.ReqAskHelpArmyBack] = reqAskHelpArmyBack;
		}

		/// <summary>
		/// Closes the game connection of the player uin, as a network drop does; its client then
		/// logs in again and reads its city anew.
		/// </summary>
		internal void Drop(int uin)
		{
			FrameConnection c;
			lock (_world)
			{
				if (!_online.TryGetValue(uin, out c))
				{
					return;
				}
				_online.Remove(uin);
			}
			c.Close();
		}

		/// <summary>
		/// One value of a conf table as the game reads it (src/Resources/conf/name.xml beside the
		/// server): the valueTag of the row whose keyTag is key; 0 if none.
		/// </summary>
		private static int confValue(string name, string keyTag, string key, string valueTag)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "conf", name + ".xml"));
			foreach (XmlNode row in doc.DocumentElement.ChildNodes)
			{
				if (row[keyTag] != null && row[keyTag].InnerText.Trim() == key)
				{
					return int.Parse(row[valueTag].InnerText.Trim());
				}
			}
			return 0;
		}

		/// <summary>
		/// Renames the city, taking one city rename item (the client buys one first when it has none).
		/// </summary>
		private CsInfo reqChangeCityName(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqChangeCityName r = req.req_change_city_name;
			if (p == null || r == null || string.IsNullOrEmpty(r.new_name) || p.ItemCount(CITY_RENAME_ITEM) <= 0)
			{
				return reply(CmdID.RspChangeCityName, ResultCode.INVALID_REQUEST);
			}
			p.BaseInfo.city_name = r.new_name;
			CsInfo rsp = reply(CmdID.RspChangeCityName);
			rsp.rsp_change_city_name = new CmdRspChangeCityName();
			rsp.rsp_change_city_name.new_name = r.new_name;
			rsp.rsp_change_city_name.cash = p.BaseInfo.cash;
			rsp.rsp_change_city_name.item_info = p.AddItem(CITY_RENAME_ITEM, -1);
			return rsp;
		}

		/// <summary>
		/// Renames the player's own hero (user 0 or the player's uin), taking one hero rename item;
		/// the client hears of it by RspNoticeHeroNameChange alone.
		/// </summary>
		private CsInfo reqChangeHeroName(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqChangeHeroName r = req.ext_info != null ? req.ext_info.req_charge_hero_name : null;
			if (p == null || r == null || string.IsNullOrEmpty(r.new_name) || (r.user != 0 && r.user != p.Uin)
				|| p.UserData.hero_info.hero_id == 0 || p.ItemCount(HERO_RENAME_ITEM) <= 0)
			{
				return reply(CmdID.RspNoticeHeroNameChange, ResultCode.INVALID_REQUEST);
			}
			p.UserData.hero_info.hero_name = r.new_name;
			CsInfo rsp = reply(CmdID.RspNoticeHeroNameChange);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_notice_hero_name_change = new CmdRspNoticeHeroNameChange();
			rsp.ext_info.rsp_notice_hero_name_change.user = p.Uin;
			rsp.ext_info.rsp_notice_hero_name_change.new_name = r.new_name;
			rsp.ext_info.rsp_notice_hero_name_change.item_id = HERO_RENAME_ITEM;
			rsp.ext_info.rsp_notice_hero_name_change.item_num = p.AddItem(HERO_RENAME_ITEM, -1).item_num;
			rsp.ext_info.rsp_notice_hero_name_change.cash = p.BaseInfo.cash;
			notice(p.Uin, rsp);
			return null;
		}

		/// <summary>
		/// Deposits capital gems in fund plan bank_id (1..3) for 7, 14 or 30 days; one deposit at a
		/// time.
		/// </summary>
		private CsInfo reqCashStore(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqCashStore r = req.ext_info1 != null ? req.ext_info1.req_cash_store : null;
			if (p == null || r == null || r.bank_id < 1 || r.bank_id >= FUND_DAYS.Length || r.capital <= 0
				|| p.UserData.bank_info.capital > 0 || !p.Pay(new Cost { cash = r.capital }))
			{
				return reply(CmdID.RspCashStore, ResultCode.INVALID_REQUEST);
			}
			BankInfo bank = p.UserData.bank_info;
			bank.bank_id = r.bank_id;
			bank.capital = r.capital;
			bank.start_time = World.Now;
			bank.end_time = World.Now + (uint)(FUND_DAYS[r.bank_id] * DAY);
			bank.cash = p.BaseInfo.cash;
			CsInfo rsp = reply(CmdID.RspCashStore);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_cash_store = new CmdRspCashStore();
			rsp.ext_info1.rsp_cash_store.bank_info = bank;
			return rsp;
		}

		/// <summary>
		/// Withdraws the deposit: the capital, with the plan's interest (conf_config_c
		/// cashfund_ratio_dayN, in 1/10000) once its days are over.
		/// </summary>
		private CsInfo reqGetBankInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqGetBankInfo r = req.ext_info1 != null ? req.ext_info1.req_get_bank_info : null;
			BankInfo bank = p != null ? p.UserData.bank_info : null;
			if (bank == null || r == null || bank.capital <= 0 || bank.bank_id != r.bank_id)
			{
				return reply(CmdID.RspGetBankInfo, ResultCode.INVALID_REQUEST);
			}
			int back = bank.capital;
			if (World.Now >= bank.end_time)
			{
				int ratio = confValue("conf_config_c", "conf_confname", "cashfund_ratio_day" + FUND_DAYS[bank.bank_id], "conf_param");
				back += (int)((long)bank.capital * ratio / 10000);
			}
			p.Give(new Cost { cash = back });
			bank.capital = 0;
			bank.cash = p.BaseInfo.cash;
			CsInfo rsp = reply(CmdID.RspGetBankInfo);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_bank_info = new CmdRspGetBankInfo();
			rsp.ext_info1.rsp_get_bank_info.bank_info = bank;
			return rsp;
		}

		/// <summary>
		/// Builds a super weapon of type 1..3, one at a time: for its gems at once (finished), or for
		/// the resources of conf_superweapon_c with a timer of its build time.
		/// </summary>
		private CsInfo reqBuildSuperWeapon(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuildSuperWeapon r = req.ext_info != null ? req.ext_info.req_build_super_weapon : null;
			if (p == null || r == null || r.type < 1 || r.type >= WEAPON_NAMES.Length)
			{
				return reply(CmdID.RspBuildSuperWeapon, ResultCode.INVALID_REQUEST);
			}
			DBSuperWeaponInfo weapons = p.UserData.super_weapon_info;
			if (weapons.super_weapon_list.Exists(w => w.status == WEAPON_BUILDING || w.status == WEAPON_FINISHED))
			{
				return reply(CmdID.RspBuildSuperWeapon, ResultCode.INVALID_REQUEST);
			}
			string prefix = WEAPON_NAMES[r.type];
			Cost cost = new Cost();
			if (r.build_type == BUILD_AT_ONCE)
			{
				cost.cash = r.cash;
			}
			else
			{
				cost.source1 = (ulong)confValue("conf_superweapon_c", "superweapon_confname", prefix + "build_res1", "superweapon_confparam");
				cost.source2 = (ulong)confValue("conf_superweapon_c", "superweapon_confname", prefix + "build_res2", "superweapon_confparam");
				cost.source3 = (ulong)confValue("conf_superweapon_c", "superweapon_confname", prefix + "build_res3", "superweapon_confparam");
				cost.source4 = (ulong)confValue("conf_superweapon_c", "superweapon_confname", prefix + "build_res4", "superweapon_confparam");
				cost.source5 = (ulong)confValue("conf_superweapon_c", "superweapon_confname", prefix + "build_res5", "superweapon_confparam");
			}
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspBuildSuperWeapon, ResultCode.INVALID_REQUEST);
			}
			SuperWeaponInfo weapon = new SuperWeaponInfo();
			weapon.type = r.type;
			weapon.inst_id = ++weapons.inst_id;
			weapon.status = r.build_type == BUILD_AT_ONCE ? WEAPON_FINISHED : WEAPON_BUILDING;
			weapons.super_weapon_list.Add(weapon);
			CsInfo rsp = reply(CmdID.RspBuildSuperWeapon);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_build_super_weapon = new CmdRspBuildSuperWeapon();
			rsp.ext_info.rsp_build_super_weapon.type = r.type;
			rsp.ext_info.rsp_build_super_weapon.cash = p.BaseInfo.cash;
			rsp.ext_info.rsp_build_super_weapon.source_change_info = sources(p);
			rsp.ext_info.rsp_build_super_weapon.super_weapon_info = weapon;
			if (weapon.status == WEAPON_BUILDING)
			{
				uint seconds = (uint)confValue("conf_superweapon_c", "superweapon_confname", prefix + "buildtime", "superweapon_confparam");
				rsp.ext_info.rsp_build_super_weapon.progress_info = p.StartTimer(ProgressType.BuildingSuperWeapon, seconds, weapon.inst_id.ToString(), cost);
			}
			return rsp;
		}

		/// <summary>
		/// A super weapon as it stands; one whose build timer has run out is finished now.
		/// </summary>
		private CsInfo reqGetSuperWeaponInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqGetSuperWeaponInfo r = req.ext_info != null ? req.ext_info.req_get_super_weapon_info : null;
			SuperWeaponInfo weapon = p != null && r != null ? p.UserData.super_weapon_info.super_weapon_list.Find(w => w.inst_id == r.inst_id) : null;
			if (weapon == null)
			{
				return reply(CmdID.RspGetSuperWeaponInfo, ResultCode.INVALID_REQUEST);
			}
			if (weapon.status == WEAPON_BUILDING)
			{
				ProgressInfo timer = p.UserData.progress_info.progress_info.Find(t => t.type == ProgressType.BuildingSuperWeapon && t.param == weapon.inst_id.ToString());
				if (timer == null || World.Now >= timer.begin + timer.totaltime - (uint)timer.speedtime)
				{
					if (timer != null)
					{
						p.EndTimer(timer.progress_inst);
					}
					weapon.status = WEAPON_FINISHED;
				}
			}
			CsInfo rsp = reply(CmdID.RspGetSuperWeaponInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_super_weapon_info = new CmdRspGetSuperWeaponInfo();
			rsp.ext_info.rsp_get_super_weapon_info.info = weapon;
			return rsp;
		}

		/// <summary>
		/// Puts the finished shield (type 2) or iron dome (type 3) to use: the shield's energy circle
		/// fills to shield_max_duration, the iron dome's protection runs iron_duration_time seconds,
		/// added to the time of one still running.
		/// </summary>
		private CsInfo reqSuperUse(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqSuperUse r = req.ext_info != null ? req.ext_info.req_super_use : null;
			DBSuperWeaponInfo weapons = p != null ? p.UserData.super_weapon_info : null;
			SuperWeaponInfo weapon = weapons != null && r != null ? weapons.super_weapon_list.Find(w => w.type == r.type && w.status == WEAPON_FINISHED) : null;
			if (weapon == null)
			{
				return reply(CmdID.RspSuperUse, ResultCode.INVALID_REQUEST);
			}
			weapon.status = WEAPON_USING;
			if (weapon.type == WEAPON_SHIELD)
			{
				weapons.energy_circle = new EnergyCircle();
				weapons.energy_circle.max = confValue("conf_superweapon_c", "superweapon_confname", "shield_max_duration", "superweapon_confparam");
				weapons.energy_circle.energy = weapons.energy_circle.max;
				weapons.energy_circle.energy_charge_time = World.Now;
			}
			else
			{
				if (weapons.protect_circle == null || (int)World.Now - weapons.protect_circle.begin_time >= weapons.protect_circle.last_time)
				{
					weapons.protect_circle = new ProtectCircle();
					weapons.protect_circle.begin_time = (int)World.Now;
				}
				weapons.protect_circle.last_time += confValue("conf_superweapon_c", "superweapon_confname", "iron_duration_time", "superweapon_confparam");
			}
			CsInfo rsp = reply(CmdID.RspSuperUse);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_super_use = new CmdRspSuperUse();
			rsp.ext_info.rsp_super_use.weapon_info = weapons;
			return rsp;
		}

		/// <summary>
		/// An attack on the city monster at pos (conf_citymonster_c, its hp from
		/// conf_commonmonster_c): each soldier sent takes one hp, and none is lost. A monster with no
		/// hp left is cleared from its plot, and the attack that kills it wins, of each resource its
		/// row shows (icon/resource/N), as much as its hp: the kill's award and the attack's.
		/// </summary>
		private CsInfo reqMonsterInsideAttack(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqMonsterInsideAttack r = req.ext_info1 != null ? req.ext_info1.req_monster_inside_attack : null;
			int monsterId = r != null ? confValue("conf_citymonster_c", "citymonster_position", r.pos.ToString(), "citymonster_monsterid") : 0;
			if (p == null || monsterId == 0 || r.army_info == null || p.UserData.hero_info.hero_id == 0)
			{
				return reply(CmdID.RspMonsterInsideAttack, ResultCode.INVALID_REQUEST);
			}
			InsideMosterData monsters = p.UserData.building_info.inside_monster_info;
			if (monsters.clear_pos.Contains(r.pos))
			{
				return reply(CmdID.RspMonsterInsideAttack, ResultCode.INVALID_REQUEST);
			}
			InsideMonster monster = monsters.inside_monster_list.Find(m => m.pos == r.pos);
			if (monster == null)
			{
				monster = new InsideMonster();
				monster.pos = r.pos;
				monster.monster_id = monsterId;
				monster.left_hp = confValue("conf_commonmonster_c", "commonmonster_id", monsterId.ToString(), "commonmonster_hp");
				monsters.inside_monster_list.Add(monster);
			}
			CsInfo rsp = reply(CmdID.RspMonsterInsideAttack);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_monster_inside_attack = new CmdRspMonsterInsideAttack();
			int soldiers = 0;
			foreach (ArmyDesc troop in r.army_info.army_desc)
			{
				soldiers += troop.soldier_num;
				ArmyResult result = new ArmyResult();
				result.type = troop.soldier_type;
				result.armyleft = troop.soldier_num;
				rsp.ext_info1.rsp_monster_inside_attack.army_result.Add(result);
			}
			monster.loss_hp = Math.Min(soldiers, monster.left_hp);
			monster.left_hp -= monster.loss_hp;
			if (monster.left_hp <= 0)
			{
				monsters.inside_monster_list.Remove(monster);
				monsters.clear_pos.Add(r.pos);
				MonsterVO conf = MonsterProxy.instance.getMonsterVOByID(monsterId);
				foreach (string icon in conf.awardIcons)
				{
					AwardInfo a = award(AwardType.AWARD_SOURCE, int.Parse(icon.Substring(icon.LastIndexOf('/') + 1)), conf.hp);
					giveAward(p, a);
					rsp.ext_info1.rsp_monster_inside_attack.kill_award.Add(a);
				}
				rsp.ext_info1.rsp_monster_inside_attack.attack_award.AddRange(rsp.ext_info1.rsp_monster_inside_attack.kill_award);
				citySources(p);
			}
			rsp.ext_info1.rsp_monster_inside_attack.inside_monster_info = monster;
			return rsp;
		}

		/// <summary>
		/// Sends the alliance reinforcement of the helper the request names (revert) home, or every
		/// one stationed in the city for 0: each helper's soldiers join its own army again.
		/// </summary>
		private CsInfo reqAskHelpArmyBack(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqAskHelpArmyBack r = req.ext_info1 != null ? req.ext_info1.req_ask_help_army_back : null;
			if (p == null || r == null)
			{
				return reply(CmdID.RspAskHelpArmyBack, ResultCode.INVALID_REQUEST);
			}
			foreach (DBFriendArmyInfo help in p.UserData.friend_army.friend_army.FindAll(f => r.revert == 0 || f.uin == r.revert))
			{
				Player helper = _world.FindPlayer(help.uin);
				if (helper == null)
				{
					continue;
				}
				foreach (ArmyDesc troop in help.army_list)
				{
					ArmyDesc home = helper.UserData.army_info.army.Find(a => a.soldier_type == troop.soldier_type);
					if (home == null)
					{
						home = new ArmyDesc();
						home.soldier_type = troop.soldier_type;
						helper.UserData.army_info.army.Add(home);
					}
					home.soldier_num += troop.soldier_num;
				}
			}
			p.UserData.friend_army.friend_army.RemoveAll(f => r.revert == 0 || f.uin == r.revert);
			CsInfo rsp = reply(CmdID.RspAskHelpArmyBack);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_ask_help_army_back = new CmdRspAskHelpArmyBack();
			rsp.ext_info1.rsp_ask_help_army_back.revert = r.revert;
			return rsp;
		}
	}
}
