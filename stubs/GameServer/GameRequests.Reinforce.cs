// Stand-in for the game's server: the answers of reinforcing an alliance member's city.
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// The Embassy's class (build_c build_class); embassy_c gives each of its build ids the
		/// soldiers it can hold.
		/// </summary>
		private const int EMBASSY_CLASS = 26;

		partial void addReinforceAnswers()
		{
			_answers[CmdID.ReqGetUnionPos] = alliancePos;
		}

		/// <summary>
		/// Where an alliance member's city stands. Refused for a player outside the asker's alliance.
		/// </summary>
		private CsInfo alliancePos(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqGetUnionPos r = req.ext_info != null ? req.ext_info.req_get_union_pos : null;
			Player member = r != null ? _world.FindPlayer(r.user) : null;
			if (p == null || member == null || p.UnionId == 0 || member.UnionId != p.UnionId)
			{
				return reply(CmdID.RspGetUnionPos, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspGetUnionPos);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_union_pos = new CmdRspGetUnionPos();
			rsp.ext_info.rsp_get_union_pos.user = member.Uin;
			rsp.ext_info.rsp_get_union_pos.pos = member.BaseInfo.city_position;
			return rsp;
		}

		/// <summary>
		/// Sends troops to an alliance member's city (the Miracle's are reinforceMiracle's): they
		/// march there (RspArmyInfoChange) and on arrival stand in its Embassy (friend_army), the
		/// member told by RspUnionHelpArmyChange. Refused for a player outside the asker's alliance,
		/// with an army of the asker already there, for more soldiers than the Embassy has room
		/// left, or without the troops sent.
		/// </summary>
		private CsInfo reinforceCity(Player p, CmdReqUnionArmyHelp r)
		{
			Player member = _world.FindPlayer(r.behelp_user);
			if (member == null || member == p || p.UnionId == 0 || member.UnionId != p.UnionId
				|| member.UserData.friend_army.friend_army.Exists(f => f.uin == p.Uin)
				|| soldiers(r.army_list) > embassyRoom(member) - reinforcements(member)
				|| !p.TakeTroops(r.army_list))
			{
				return reply(CmdID.RspArmyAction, ResultCode.INVALID_REQUEST);
			}
			reinforceMarch(p, r.army_list, member.BaseInfo.city_position, army =>
			{
				DBFriendArmyInfo help = new DBFriendArmyInfo();
				help.uin = p.Uin;
				help.army_inst_id = army.show_info.inst_id;
				help.army_list.AddRange(army.army_desc);
				member.UserData.friend_army.friend_army.Add(help);
				CsInfo n = reply(CmdID.RspUnionHelpArmyChange);
				n.rsp_union_help_army_change = new CmdRspUnionHelpArmyChange();
				n.rsp_union_help_army_change.army_list.Add(help);
				notice(member.Uin, n);
			});
			return null;
		}

		/// <summary>
		/// Sends troops already taken from the city as a reinforcement march to target (told by
		/// RspArmyInfoChange, as any march); on arrival they leave the road and arrive takes them.
		/// </summary>
		private void reinforceMarch(Player p, List<ArmyDesc> troops, Position target, System.Action<ArmyInfo> arrive)
		{
			DBArmyDesc armies = p.UserData.army_info;
			ArmyInfo army = new ArmyInfo();
			army.army_desc.AddRange(troops);
			army.show_info = new ArmyShowInfo();
			army.show_info.type = REINFORCE_ACTION;
			army.show_info.target = target;
			army.show_info.id = p.Uin;
			army.show_info.name = p.BaseInfo.user_name;
			army.show_info.from = p.BaseInfo.city_position;
			army.show_info.inst_id = ++armies.army_inst;
			army.show_info.union_id = p.UnionId;
			armies.out_army.Add(army);
			march(p, army, MARCH_OUT);
			later(MARCH_SECONDS, () =>
			{
				armies.out_army.Remove(army);
				army.show_info.status = 0;
				offRoad(p, army);
				arrive(army);
			});
		}

		/// <summary>
		/// The soldiers the city's Embassy can hold; 0 without an Embassy.
		/// </summary>
		private static int embassyRoom(Player p)
		{
			return buildingScale(p, EMBASSY_CLASS, "embassy_c", "embassy_buildid", "embassy_scale");
		}

		/// <summary>
		/// What the city's building of a class holds (the value tag of its build id's row in the
		/// table); 0 without one.
		/// </summary>
		private static int buildingScale(Player p, int buildClass, string table, string keyTag, string valueTag)
		{
			BuildingBaseInfo building = p.UserData.building_info.building_list.Find(b =>
			{
				BuildAdvancedVO conf = BuildConfProxy.instance.getBuildAdvancedVOByID(b.type);
				return conf != null && conf.type == buildClass;
			});
			return building != null ? confValue(table, keyTag, building.type.ToString(), valueTag) : 0;
		}

		/// <summary>
		/// The allies' soldiers standing in the city.
		/// </summary>
		private static int reinforcements(Player p)
		{
			int n = 0;
			p.UserData.friend_army.friend_army.ForEach(f => n += soldiers(f.army_list));
			return n;
		}

		private static int soldiers(List<ArmyDesc> troops)
		{
			int n = 0;
			troops.ForEach(t => n += t.soldier_num);
			return n;
		}
	}
}
