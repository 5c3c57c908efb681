// Stand-in for the game's server: the quests (main quests' rewards; daily, alliance and VIP quests).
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
		/// A daily, alliance or VIP quest list holds this many quests, of levels 1 to QUEST_COUNT; a
		/// quest of level n runs n times QUEST_SECONDS and gives n times QUEST_AWARD of resources 1 and 2.
		/// </summary>
		private const int QUEST_COUNT = 5;
		private const int QUEST_SECONDS = 60;
		private const int QUEST_AWARD = 500;
		/// <summary>
		/// VIP score a VIP quest of level n adds, times n.
		/// </summary>
		private const int VIP_SCORE = 10;
		/// <summary>
		/// Seconds a round of quests lasts (QuestTypeRender asks for new quests after it).
		/// </summary>
		private const uint ROUND = 21600;
		/// <summary>
		/// The items that refresh a quest list (or their gem price): daily, alliance, VIP.
		/// </summary>
		private const int REFRESH_DAILY_ITEM = 21;
		private const int REFRESH_ALLIANCE_ITEM = 22;
		private const int REFRESH_VIP_ITEM = 23;

		partial void addQuestAnswers()
		{
			_answers[CmdID.ReqMission] = reqMission;
			_answers[CmdID.ReqMissionBegin] = reqMissionBegin;
			_answers[CmdID.ReqMissionGift] = reqMissionGift;
			_answers[CmdID.ReqMissionRefresh] = reqMissionRefresh;
		}

		/// <summary>
		/// The quest list of a kind (daily, alliance or VIP) in the player's mission data, with new
		/// quests when its round of ROUND seconds is over (or none began).
		/// </summary>
		private static List<DBSpecialMission> quests(Player p, MissionKind kind)
		{
			DBMissionData m = p.UserData.mission_info;
			if (kind == MissionKind.DAY_MISSION)
			{
				if (World.Now >= m.single_mission.round_begin_time + ROUND)
				{
					m.single_mission.round_begin_time = World.Now;
					newQuests(m, m.single_mission.union_mission_list);
				}
				return m.single_mission.union_mission_list;
			}
			if (kind == MissionKind.UNION_MISSION)
			{
				if (World.Now >= m.union_mission.round_begin_time + ROUND)
				{
					m.union_mission.round_begin_time = World.Now;
					newQuests(m, m.union_mission.union_mission_list);
				}
				return m.union_mission.union_mission_list;
			}
			if (World.Now >= m.vip_mission.round_begin_time + ROUND)
			{
				m.vip_mission.round_begin_time = World.Now;
				newQuests(m, m.vip_mission.union_mission_list);
			}
			return m.vip_mission.union_mission_list;
		}

		/// <summary>
		/// Fills list with QUEST_COUNT new quests, leaving a started one where it is.
		/// </summary>
		private static void newQuests(DBMissionData m, List<DBSpecialMission> list)
		{
			list.RemoveAll(q => q.status == 0);
			for (int level = 1; level <= QUEST_COUNT; level++)
			{
				DBSpecialMission q = new DBSpecialMission();
				q.inst_id = ++m.base_mission_inst;
				q.level = level;
				q.use_time = level * QUEST_SECONDS;
				q.award_list.Add(award(AwardType.AWARD_SOURCE, 1, level * QUEST_AWARD));
				q.award_list.Add(award(AwardType.AWARD_SOURCE, 2, level * QUEST_AWARD));
				list.Add(q);
			}
		}

		private static AwardInfo award(AwardType type, int id, int param)
		{
			AwardInfo a = new AwardInfo();
			a.type = type;
			a.id = id;
			a.param = param;
			return a;
		}

		private static ProgressType questTimer(MissionKind kind)
		{
			return kind == MissionKind.DAY_MISSION ? ProgressType.DayMissionProgress
				: kind == MissionKind.UNION_MISSION ? ProgressType.UnionMissionProgress : ProgressType.VipMissionProgress;
		}

		/// <summary>
		/// The running timer of a kind's quest, ended (the quest done) once its time, less what was
		/// sped up, is over; null when none runs.
		/// </summary>
		private static ProgressInfo questTimer(Player p, MissionKind kind)
		{
			ProgressInfo timer = p.UserData.progress_info.progress_info.Find(t => t.type == questTimer(kind));
			if (timer != null && World.Now >= timer.begin + timer.totaltime - (uint)timer.speedtime)
			{
				p.EndTimer(timer.progress_inst);
				return null;
			}
			return timer;
		}

		/// <summary>
		/// Mission data carrying the list of kind (all of it for ALL_MISSION), as RspMission,
		/// RspMissionBegin and RspMissionRefresh give it.
		/// </summary>
		private static DBMissionData questData(Player p, MissionKind kind)
		{
			DBMissionData m = p.UserData.mission_info;
			foreach (MissionKind k in new[] { MissionKind.DAY_MISSION, MissionKind.UNION_MISSION, MissionKind.VIP_MISSION })
			{
				if (kind == MissionKind.ALL_MISSION || kind == k)
				{
					quests(p, k);
					questTimer(p, k);
				}
			}
			if (kind == MissionKind.ALL_MISSION)
			{
				return m;
			}
			DBMissionData d = new DBMissionData();
			d.single_mission = kind == MissionKind.DAY_MISSION ? m.single_mission : null;
			d.union_mission = kind == MissionKind.UNION_MISSION ? m.union_mission : null;
			d.vip_mission = kind == MissionKind.VIP_MISSION ? m.vip_mission : null;
			return d;
		}

		/// <summary>
		/// The quests of a kind (or all); a quest whose timer is over is done.
		/// </summary>
		private CsInfo reqMission(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqMission r = req.req_mission;
			if (p == null || r == null || r.type == MissionKind.BASE_MISSION)
			{
				return reply(CmdID.RspMission, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspMission);
			rsp.rsp_mission = new CmdRspMission();
			rsp.rsp_mission.type = r.type;
			rsp.rsp_mission.inst_id = r.inst_id;
			rsp.rsp_mission.mission_data = questData(p, r.type);
			return rsp;
		}

		/// <summary>
		/// Starts quest inst_id of a kind with a timer of its use_time; one quest of a kind runs at a
		/// time, and alliance quests need an alliance.
		/// </summary>
		private CsInfo reqMissionBegin(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqMissionBegin r = req.req_mission_begin;
			if (p == null || r == null || r.type < MissionKind.DAY_MISSION || (r.type == MissionKind.UNION_MISSION && p.UnionId == 0))
			{
				return reply(CmdID.RspMissionBegin, ResultCode.INVALID_REQUEST);
			}
			DBSpecialMission q = quests(p, r.type).Find(x => x.inst_id == r.inst_id);
			if (q == null || q.status != 0 || questTimer(p, r.type) != null)
			{
				return reply(CmdID.RspMissionBegin, ResultCode.INVALID_REQUEST);
			}
			q.status = 1;
			q.begin_time = World.Now;
			CsInfo rsp = reply(CmdID.RspMissionBegin);
			rsp.rsp_mission_begin = new CmdRspMissionBegin();
			rsp.rsp_mission_begin.type = r.type;
			rsp.rsp_mission_begin.inst_id = r.inst_id;
			rsp.rsp_mission_begin.progress_info = p.StartTimer(questTimer(r.type), (uint)q.use_time, q.inst_id.ToString(), null);
			rsp.rsp_mission_begin.mission_data = questData(p, r.type);
			return rsp;
		}

		/// <summary>
		/// The reward of a done quest: a main quest's (conf_basemission_c: resources and items) once
		/// it is complete, or a daily, alliance or VIP quest's awards once its timer is over (a VIP
		/// quest adds to the VIP score too).
		/// </summary>
		private CsInfo reqMissionGift(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqMissionGift r = req.req_mission_gift;
			if (p == null || r == null || r.type == MissionKind.ALL_MISSION)
			{
				return reply(CmdID.RspMissionGift, ResultCode.INVALID_REQUEST);
			}
			DBMissionData m = p.UserData.mission_info;
			CsInfo rsp = reply(CmdID.RspMissionGift);
			rsp.rsp_mission_gift = new CmdRspMissionGift();
			rsp.rsp_mission_gift.type = r.type;
			rsp.rsp_mission_gift.inst_id = r.inst_id;
			List<AwardInfo> awards = rsp.rsp_mission_gift.award_list;
			if (r.type == MissionKind.BASE_MISSION)
			{
				XmlElement row = baseQuest(r.inst_id);
				if (row == null || !m.base_complete_mission.Contains(r.inst_id))
				{
					return reply(CmdID.RspMissionGift, ResultCode.INVALID_REQUEST);
				}
				m.base_complete_mission.Remove(r.inst_id);
				m.base_got_mission.Add(r.inst_id);
				string[] res = row["res"].InnerText.Split('|');
				for (int i = 0; i < res.Length && i < 5; i++)
				{
					if (int.Parse(res[i]) > 0)
					{
						awards.Add(award(AwardType.AWARD_SOURCE, i + 1, int.Parse(res[i])));
					}
				}
				string[] items = row["item"].InnerText.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				string[] counts = row["ic"].InnerText.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < items.Length && i < counts.Length; i++)
				{
					awards.Add(award(AwardType.AWARD_ITEM, int.Parse(items[i]), int.Parse(counts[i])));
				}
			}
			else
			{
				List<DBSpecialMission> list = quests(p, r.type);
				DBSpecialMission q = list.Find(x => x.inst_id == r.inst_id);
				if (q == null || q.status != 1 || questTimer(p, r.type) != null)
				{
					return reply(CmdID.RspMissionGift, ResultCode.INVALID_REQUEST);
				}
				list.Remove(q);
				awards.AddRange(q.award_list);
				if (r.type == MissionKind.VIP_MISSION)
				{
					if (m.vip_mission.score_begin_time == 0)
					{
						m.vip_mission.score_begin_time = World.Now;
					}
					m.vip_mission.vip_count += q.level * VIP_SCORE;
				}
			}
			foreach (AwardInfo a in awards)
			{
				giveAward(p, a);
			}
			rsp.rsp_mission_gift.source_change_info = sources(p);
			if (m.vip_mission != null)
			{
				rsp.rsp_mission_gift.vip_count = m.vip_mission.vip_count;
				rsp.rsp_mission_gift.score_begin_time = m.vip_mission.score_begin_time;
			}
			return rsp;
		}

		/// <summary>
		/// The row of main quest id in conf_basemission_c, null if none.
		/// </summary>
		private static XmlElement baseQuest(int id)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "conf", "conf_basemission_c.xml"));
			foreach (XmlNode row in doc.DocumentElement.ChildNodes)
			{
				if (row is XmlElement && row["id"] != null && row["id"].InnerText.Trim() == id.ToString())
				{
					return (XmlElement)row;
				}
			}
			return null;
		}

		/// <summary>
		/// Puts each main quest not yet complete or claimed whose target the city now meets into
		/// base_complete_mission and tells the client (RspNoticeMissionComplete); called where a
		/// building, upgrade, research or training finishes.
		/// </summary>
		private void baseQuestsDone(Player p)
		{
			DBMissionData m = p.UserData.mission_info;
			CsInfo done = reply(CmdID.RspNoticeMissionComplete);
			done.ext_info1 = new CsExtInfo1();
			done.ext_info1.rsp_notice_mission_complete = new CmdRspNoticeMissionComplete();
			foreach (Dictionary<string, string> row in Conf.Rows("conf_basemission_c", "Conf_BaseMission_C"))
			{
				int id = int.Parse(row["id"]);
				if (!m.base_complete_mission.Contains(id) && !m.base_got_mission.Contains(id) && baseQuestMet(p, int.Parse(row["fuc"]), int.Parse(row["rid"]), int.Parse(row["prm"])))
				{
					m.base_complete_mission.Add(id);
					done.ext_info1.rsp_notice_mission_complete.complete_mission.Add(id);
				}
			}
			if (done.ext_info1.rsp_notice_mission_complete.complete_mission.Count > 0)
			{
				notice(p.Uin, done);
			}
		}

		/// <summary>
		/// A main quest's target (conf_basemission_c's fuc, rid and prm) as the city meets it: 1 a
		/// building of rid's class at rid's level or above, standing; 2 prm troops of unit rid; 3
		/// technology rid researched; 17 prm of resource rid stored.
		/// </summary>
		private static bool baseQuestMet(Player p, int fuc, int rid, int prm)
		{
			DBBaseInfo c = p.BaseInfo;
			BuildAdvancedVO want = fuc == 1 ? BuildConfProxy.instance.getBuildAdvancedVOByID(rid) : null;
			return fuc == 1 ? p.UserData.building_info.building_list.Exists(b => b.status != BUILDING_BUILDING && b.level >= want.level && BuildConfProxy.instance.getBuildAdvancedVOByID(b.type).type == want.type)
				: fuc == 2 ? count(p.UserData.army_info.army, rid) >= prm
				: fuc == 3 ? finishedTec(p, researchLine(researchConf(rid))) >= rid
				: fuc == 17 && new[] { c.source1, c.source2, c.source3, c.source4, c.source5 }[rid - 1] >= (ulong)prm;
		}

		/// <summary>
		/// New quests for a kind's list, for one refresh item of that kind or, with none owned, its
		/// gem price.
		/// </summary>
		private CsInfo reqMissionRefresh(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqMissionRefresh r = req.req_mission_refresh;
			if (p == null || r == null || r.type < MissionKind.DAY_MISSION)
			{
				return reply(CmdID.RspMissionRefresh, ResultCode.INVALID_REQUEST);
			}
			int item = r.type == MissionKind.DAY_MISSION ? REFRESH_DAILY_ITEM : r.type == MissionKind.UNION_MISSION ? REFRESH_ALLIANCE_ITEM : REFRESH_VIP_ITEM;
			CsInfo rsp = reply(CmdID.RspMissionRefresh);
			rsp.rsp_mission_refresh = new CmdRspMissionRefresh();
			if (p.ItemCount(item) > 0)
			{
				rsp.rsp_mission_refresh.item_info = p.AddItem(item, -1);
			}
			else if (!p.Pay(new Cost { cash = ItemConfProxy.GetInstance.GetItemVOByID(item).nPrice }))
			{
				return reply(CmdID.RspMissionRefresh, ResultCode.NOT_ENOUGH_CASH);
			}
			newQuests(p.UserData.mission_info, quests(p, r.type));
			rsp.rsp_mission_refresh.type = r.type;
			rsp.rsp_mission_refresh.cash = p.BaseInfo.cash;
			rsp.rsp_mission_refresh.mission_data = questData(p, r.type);
			return rsp;
		}
	}
}
