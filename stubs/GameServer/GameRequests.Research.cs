// Stand-in for the game's server: the answers of the academy (research), the military factory
// (training, dismissing), the hospital (healing) and the defence system (defences and missiles).
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// DefenceInfo.type of a build or dismiss request: 1 builds or dismisses whole units, 2 repairs
		/// or destroys damaged ones (DefenceSystemService).
		/// </summary>
		private const int DEFENCE_WHOLE = 1;
		private const int DEFENCE_DAMAGED = 2;
		/// <summary>
		/// The ProgressInfo.param of a missile build (ProgressService reads 12 as the missile kind).
		/// </summary>
		private const string MISSILE_PARAM = "12";

		partial void addResearchAnswers()
		{
			_answers[CmdID.ReqReseach] = research;
			_answers[CmdID.ReqReseachInfo] = researchInfo;
			_answers[CmdID.ReqTraining] = training;
			_answers[CmdID.ReqArmy] = army;
			_answers[CmdID.ReqSoldierDismiss] = soldierDismiss;
			_answers[CmdID.ReqHurtDismiss] = hurtDismiss;
			_answers[CmdID.ReqRepair] = repair;
			_answers[CmdID.ReqHipital] = hospital;
			_answers[CmdID.ReqDefenceBuild] = defenceBuild;
			_answers[CmdID.ReqTacticsMissileBuild] = defenceBuild;
			_answers[CmdID.ReqDefenceInfo] = defenceInfo;
			_answers[CmdID.ReqTacticsMissileInfo] = defenceInfo;
			_answers[CmdID.ReqDefenceDismiss] = defenceDismiss;
			_answers[CmdID.ReqTacticsMissileDismiss] = defenceDismiss;
		}

		/// <summary>
		/// Starts a research (use_time seconds, its resources in research_c taken) or, with cash,
		/// finishes it at once for those gems. Refused while another research runs, for a finished
		/// or unknown technology, or when the city has too little.
		/// </summary>
		private CsInfo research(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqReseach r = req.req_reseach;
			Dictionary<string, string> tec = r == null ? null : researchConf(r.id);
			if (p == null || tec == null || researchTimer(p) != null || finishedTec(p, researchLine(tec)) >= r.id)
			{
				return reply(CmdID.RspReseach, ResultCode.INVALID_REQUEST);
			}
			Cost cost = new Cost();
			if (r.cash > 0)
			{
				cost.cash = r.cash;
			}
			else
			{
				string[] need = tec["research_resource"].Split('|');
				cost.source1 = ulong.Parse(need[0]);
				cost.source2 = ulong.Parse(need[1]);
				cost.source3 = ulong.Parse(need[2]);
				cost.source4 = ulong.Parse(need[3]);
				cost.source5 = ulong.Parse(need[4]);
			}
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspReseach, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspReseach);
			rsp.rsp_reseach = new CmdRspReseach();
			rsp.rsp_reseach.id = r.id;
			if (r.cash > 0)
			{
				finishTec(p, r.id, researchLine(tec));
				baseQuestsDone(p);
			}
			else
			{
				rsp.rsp_reseach.progress_info = p.StartTimer(ProgressType.ReseacheProgress, (uint)r.use_time, r.id.ToString(), cost);
			}
			rsp.rsp_reseach.cash = p.BaseInfo.cash;
			rsp.rsp_reseach.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// The finished technologies, after ending the research whose time is up.
		/// </summary>
		private CsInfo researchInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null)
			{
				return reply(CmdID.RspReseachInfo, ResultCode.INVALID_REQUEST);
			}
			ProgressInfo timer = researchTimer(p);
			if (timer != null && timeUp(timer))
			{
				p.EndTimer(timer.progress_inst);
				int id = int.Parse(timer.param);
				finishTec(p, id, researchLine(researchConf(id)));
				baseQuestsDone(p);
			}
			CsInfo rsp = reply(CmdID.RspReseachInfo);
			rsp.rsp_reseach_info = new CmdRspReseachInfo();
			rsp.rsp_reseach_info.reseach_info = p.UserData.building_info.reseach_info;
			rsp.rsp_reseach_info.source_change_info = sources(p);
			return rsp;
		}

		private static ProgressInfo researchTimer(Player p)
		{
			return findTimer(p, ProgressType.ReseacheProgress);
		}

		/// <summary>
		/// A timer has run its time, counting its speed-ups.
		/// </summary>
		private static bool timeUp(ProgressInfo timer)
		{
			return World.Now - timer.begin + timer.speedtime >= timer.totaltime;
		}

		/// <summary>
		/// The highest finished technology of a line (class type), 0 for none.
		/// </summary>
		private static int finishedTec(Player p, int classType)
		{
			ReaeachClassInfo done = p.UserData.building_info.reseach_info.id_list.Find(i => i.class_type == classType);
			return done == null ? 0 : done.id;
		}

		/// <summary>
		/// Each line keeps one entry holding its highest finished id, as the client's list does.
		/// </summary>
		private static void finishTec(Player p, int id, int line)
		{
			List<ReaeachClassInfo> list = p.UserData.building_info.reseach_info.id_list;
			ReaeachClassInfo done = list.Find(i => i.class_type == line);
			if (done == null)
			{
				done = new ReaeachClassInfo();
				done.class_type = line;
				list.Add(done);
			}
			done.id = id;
		}

		/// <summary>
		/// The row of a technology in research_c, or null.
		/// </summary>
		private static Dictionary<string, string> researchConf(int id)
		{
			return Conf.Row("research_c", "ResearchData", "research_id", id);
		}

		/// <summary>
		/// The line (research_class) a technology levels up.
		/// </summary>
		private static int researchLine(Dictionary<string, string> tec)
		{
			return int.Parse(tec["research_class"]);
		}

		/// <summary>
		/// Trains troops: the resources (and, for an instant training, the gems) the request names
		/// are taken; a timed training waits use_time seconds in training_info, an instant one joins
		/// the army at once. Refused while a training runs or when the city has too little.
		/// </summary>
		private CsInfo training(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqTraining r = req.req_training;
			if (p == null || r == null || r.army_desc == null || r.army_desc.soldier_num <= 0 || findTimer(p, ProgressType.TraningProgrss) != null)
			{
				return reply(CmdID.RspTraining, ResultCode.INVALID_REQUEST);
			}
			Cost cost = cost5(r.source1, r.source2, r.source3, r.source4, r.source5, r.cash);
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspTraining, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspTraining);
			rsp.rsp_training = new CmdRspTraining();
			if (r.cash > 0)
			{
				addArmy(p.UserData.army_info.army, r.army_desc.soldier_type, r.army_desc.soldier_num);
				baseQuestsDone(p);
			}
			else
			{
				p.UserData.army_info.training_info.army_desc = r.army_desc;
				rsp.rsp_training.progress_info = p.StartTimer(ProgressType.TraningProgrss, (uint)r.use_time, r.army_desc.soldier_type.ToString(), cost);
				rsp.rsp_training.army_desc = r.army_desc;
			}
			rsp.rsp_training.cash = p.BaseInfo.cash;
			rsp.rsp_training.upkeep = p.UserData.city_count.upkeep;
			rsp.rsp_training.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// The troops at home, after the training and healing whose time is up have joined them.
		/// </summary>
		private CsInfo army(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null)
			{
				return reply(CmdID.RspArmy, ResultCode.INVALID_REQUEST);
			}
			endTroopTimers(p);
			// The client reads the unit in training unchecked when a training timer comes (before the
			// training reply's unit is stored), so an idle factory sends an empty one.
			if (p.UserData.army_info.training_info.army_desc == null)
			{
				p.UserData.army_info.training_info.army_desc = new ArmyDesc();
			}
			CsInfo rsp = reply(CmdID.RspArmy);
			rsp.rsp_army = new CmdRspArmy();
			rsp.rsp_army.army_info = p.UserData.army_info;
			rsp.rsp_army.upkeep = p.UserData.city_count.upkeep;
			return rsp;
		}

		/// <summary>
		/// Sends healthy troops home: their count falls by the number asked (the reply gives the new
		/// count).
		/// </summary>
		private CsInfo soldierDismiss(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqSoldierDismiss r = req.req_soldier_dissmiss;
			ArmyDesc troops = p == null || r == null || r.army_desc == null ? null : p.UserData.army_info.army.Find(a => a.soldier_type == r.army_desc.soldier_type);
			if (troops == null || r.army_desc.soldier_num <= 0 || r.army_desc.soldier_num > troops.soldier_num)
			{
				return reply(CmdID.RspSoldierDismiss, ResultCode.INVALID_REQUEST);
			}
			addArmy(p.UserData.army_info.army, troops.soldier_type, -r.army_desc.soldier_num);
			CsInfo rsp = reply(CmdID.RspSoldierDismiss);
			rsp.rsp_soldier_dissmiss = new CmdRspSoldierDismiss();
			rsp.rsp_soldier_dissmiss.army_desc = armyDesc(troops.soldier_type, troops.soldier_num);
			rsp.rsp_soldier_dissmiss.upkeep = p.UserData.city_count.upkeep;
			return rsp;
		}

		/// <summary>
		/// Discards wounded troops from the hospital; the reply gives the new wounded count.
		/// </summary>
		private CsInfo hurtDismiss(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqHurtDismiss r = req.req_hurt_dismiss;
			List<ArmyDesc> hurt = p == null ? null : p.UserData.building_info.hospital_info.hurt_army;
			ArmyDesc wounded = hurt == null || r == null || r.army_desc == null ? null : hurt.Find(a => a.soldier_type == r.army_desc.soldier_type);
			if (wounded == null || r.army_desc.soldier_num <= 0 || r.army_desc.soldier_num > wounded.soldier_num)
			{
				return reply(CmdID.RspHurtDismiss, ResultCode.INVALID_REQUEST);
			}
			addArmy(hurt, wounded.soldier_type, -r.army_desc.soldier_num);
			CsInfo rsp = reply(CmdID.RspHurtDismiss);
			rsp.rsp_hurt_dismiss = new CmdRspHurtDismiss();
			rsp.rsp_hurt_dismiss.army_desc = armyDesc(wounded.soldier_type, wounded.soldier_num);
			return rsp;
		}

		/// <summary>
		/// Heals wounded troops: they leave hurt_army for repear_army until the timer ends (then join
		/// the army), or join the army at once for gems. Refused while a healing runs, for more
		/// wounded than the hospital holds, or when the city has too little.
		/// </summary>
		private CsInfo repair(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqRepair r = req.req_repair;
			HospitalInfo h = p == null ? null : p.UserData.building_info.hospital_info;
			if (h == null || r == null || r.army_desc.Count == 0 || findTimer(p, ProgressType.RepairProgrss) != null
				|| !r.army_desc.TrueForAll(a => a.soldier_num > 0 && count(h.hurt_army, a.soldier_type) >= a.soldier_num))
			{
				return reply(CmdID.RspRepair, ResultCode.INVALID_REQUEST);
			}
			Cost cost = cost5(r.source1, r.source2, r.source3, r.source4, r.source5, r.cash);
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspRepair, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspRepair);
			rsp.rsp_repair = new CmdRspRepair();
			foreach (ArmyDesc a in r.army_desc)
			{
				addArmy(h.hurt_army, a.soldier_type, -a.soldier_num);
				addArmy(r.cash > 0 ? p.UserData.army_info.army : h.repear_army, a.soldier_type, a.soldier_num);
			}
			if (r.cash <= 0)
			{
				rsp.rsp_repair.progress_info = p.StartTimer(ProgressType.RepairProgrss, (uint)r.use_time, string.Empty, cost);
			}
			rsp.rsp_repair.hospital = h;
			rsp.rsp_repair.cash = p.BaseInfo.cash;
			rsp.rsp_repair.upkeep = p.UserData.city_count.upkeep;
			rsp.rsp_repair.repair_flag = h.hurt_army.Count > 0 ? 1 : 0;
			rsp.rsp_repair.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// The hospital's wounded and healing troops, after the healing whose time is up.
		/// </summary>
		private CsInfo hospital(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null)
			{
				return reply(CmdID.RspHipital, ResultCode.INVALID_REQUEST);
			}
			endTroopTimers(p);
			CsInfo rsp = reply(CmdID.RspHipital);
			rsp.rsp_hipital = new CmdRspHipital();
			rsp.rsp_hipital.hospital = p.UserData.building_info.hospital_info;
			return rsp;
		}

		/// <summary>
		/// Ends the training and healing timers whose time is up: their troops join the army.
		/// </summary>
		private void endTroopTimers(Player p)
		{
			DBArmyDesc a = p.UserData.army_info;
			ProgressInfo t = findTimer(p, ProgressType.TraningProgrss);
			if (t != null && timeUp(t))
			{
				p.EndTimer(t.progress_inst);
				if (a.training_info.army_desc != null)
				{
					addArmy(a.army, a.training_info.army_desc.soldier_type, a.training_info.army_desc.soldier_num);
				}
				a.training_info = new TrainingInfo();
				baseQuestsDone(p);
			}
			HospitalInfo h = p.UserData.building_info.hospital_info;
			t = findTimer(p, ProgressType.RepairProgrss);
			if (t != null && timeUp(t))
			{
				p.EndTimer(t.progress_inst);
				foreach (ArmyDesc healed in h.repear_army)
				{
					addArmy(a.army, healed.soldier_type, healed.soldier_num);
				}
				h.repear_army.Clear();
			}
		}

		/// <summary>
		/// Builds defences (ReqDefenceBuild type 1) or tactical missiles (ReqTacticsMissileBuild), or
		/// repairs damaged defences (ReqDefenceBuild type 2): the resources and gems the request names
		/// are taken; timed work waits in doing_info until its timer ends, instant work is done at
		/// once. Refused while a defence timer runs, for more damaged defences than there are, or
		/// when the city has too little.
		/// </summary>
		private CsInfo defenceBuild(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqDefenceBuild r = req.req_defence_build;
			bool missile = req.cmd == CmdID.ReqTacticsMissileBuild;
			CmdID rspCmd = missile ? CmdID.RspTacticsMissileBuild : CmdID.RspDefenceBuild;
			DBDefenceInfo d = p == null ? null : (missile ? p.UserData.tactics_missile : p.UserData.defence_info);
			bool repairing = !missile && r != null && r.type == DEFENCE_DAMAGED;
			if (d == null || r == null || r.defence_info.Count == 0 || defenceTimer(p) != null
				|| !r.defence_info.TrueForAll(i => i.num > 0 && (!repairing || count(d.destory_list, i.id) >= i.num)))
			{
				return reply(rspCmd, ResultCode.INVALID_REQUEST);
			}
			Cost cost = cost5(r.source1, r.source2, r.source3, r.source4, r.source5, r.cash);
			if (!p.Pay(cost))
			{
				return reply(rspCmd, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(rspCmd);
			rsp.rsp_defence_build = new CmdRspDefenceBuild();
			rsp.rsp_defence_build.type = r.type;
			foreach (DefenceInfo i in r.defence_info)
			{
				if (repairing)
				{
					addDefence(d.destory_list, i.id, -i.num);
				}
				if (r.cash > 0)
				{
					addDefence(d.defence_list, i.id, i.num);
				}
			}
			if (r.cash <= 0)
			{
				d.doing_info.Clear();
				d.doing_info.AddRange(r.defence_info);
				ProgressType type = repairing ? ProgressType.DefenceRepairProgress : ProgressType.DefenceProgrss;
				string param = missile ? MISSILE_PARAM : string.Empty;
				rsp.rsp_defence_build.progress_info = p.StartTimer(type, (uint)r.use_time, param, cost);
				rsp.rsp_defence_build.defence_info.AddRange(r.defence_info);
			}
			rsp.rsp_defence_build.cash = p.BaseInfo.cash;
			rsp.rsp_defence_build.defence_flag = p.UserData.defence_info.destory_list.Count > 0 ? 1 : 0;
			rsp.rsp_defence_build.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// The defences (ReqDefenceInfo) or missiles (ReqTacticsMissileInfo), after the build or
		/// repair whose time is up.
		/// </summary>
		private CsInfo defenceInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			bool missile = req.cmd == CmdID.ReqTacticsMissileInfo;
			CmdID rspCmd = missile ? CmdID.RspTacticsMissileInfo : CmdID.RspDefenceInfo;
			if (p == null)
			{
				return reply(rspCmd, ResultCode.INVALID_REQUEST);
			}
			ProgressInfo t = defenceTimer(p);
			if (t != null && timeUp(t))
			{
				p.EndTimer(t.progress_inst);
				DBDefenceInfo done = t.param == MISSILE_PARAM ? p.UserData.tactics_missile : p.UserData.defence_info;
				foreach (DefenceInfo i in done.doing_info)
				{
					addDefence(done.defence_list, i.id, i.num);
				}
				done.doing_info.Clear();
			}
			CsInfo rsp = reply(rspCmd);
			rsp.rsp_defence_info = new CmdRspDefenceInfo();
			rsp.rsp_defence_info.defence_info = missile ? p.UserData.tactics_missile : p.UserData.defence_info;
			return rsp;
		}

		/// <summary>
		/// Dismisses whole defences (type 1) or missiles, or destroys damaged defences (type 2); the
		/// reply gives the new count.
		/// </summary>
		private CsInfo defenceDismiss(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqDefenceDismiss r = req.req_defence_dismiss;
			bool missile = req.cmd == CmdID.ReqTacticsMissileDismiss;
			CmdID rspCmd = missile ? CmdID.RspTacticsMissileDismiss : CmdID.RspDefenceDismiss;
			if (p == null || r == null || r.defence_info == null)
			{
				return reply(rspCmd, ResultCode.INVALID_REQUEST);
			}
			DBDefenceInfo d = missile ? p.UserData.tactics_missile : p.UserData.defence_info;
			List<DefenceInfo> list = !missile && r.type == DEFENCE_DAMAGED ? d.destory_list : d.defence_list;
			if (r.defence_info.num <= 0 || count(list, r.defence_info.id) < r.defence_info.num)
			{
				return reply(rspCmd, ResultCode.INVALID_REQUEST);
			}
			addDefence(list, r.defence_info.id, -r.defence_info.num);
			CsInfo rsp = reply(rspCmd);
			rsp.rsp_defence_dismiss = new CmdRspDefenceDismiss();
			rsp.rsp_defence_dismiss.type = r.type;
			rsp.rsp_defence_dismiss.defence_info = new DefenceInfo();
			rsp.rsp_defence_dismiss.defence_info.id = r.defence_info.id;
			rsp.rsp_defence_dismiss.defence_info.num = count(list, r.defence_info.id);
			return rsp;
		}

		private static ProgressInfo findTimer(Player p, ProgressType type)
		{
			return p.UserData.progress_info.progress_info.Find(t => t.type == type);
		}

		/// <summary>
		/// The one defence system timer: a build (defences or missiles) or a repair.
		/// </summary>
		private static ProgressInfo defenceTimer(Player p)
		{
			return findTimer(p, ProgressType.DefenceProgrss) ?? findTimer(p, ProgressType.DefenceRepairProgress);
		}

		private static Cost cost5(int source1, int source2, int source3, int source4, int source5, int cash)
		{
			Cost cost = new Cost();
			cost.source1 = (ulong)System.Math.Max(0, source1);
			cost.source2 = (ulong)System.Math.Max(0, source2);
			cost.source3 = (ulong)System.Math.Max(0, source3);
			cost.source4 = (ulong)System.Math.Max(0, source4);
			cost.source5 = (ulong)System.Math.Max(0, source5);
			cost.cash = System.Math.Max(0, cash);
			return cost;
		}

		private static ArmyDesc armyDesc(int type, int num)
		{
			ArmyDesc a = new ArmyDesc();
			a.soldier_type = type;
			a.soldier_num = num;
			return a;
		}

		private static int count(List<ArmyDesc> list, int type)
		{
			ArmyDesc a = list.Find(i => i.soldier_type == type);
			return a == null ? 0 : a.soldier_num;
		}

		private static int count(List<DefenceInfo> list, int id)
		{
			DefenceInfo d = list.Find(i => i.id == id);
			return d == null ? 0 : d.num;
		}

		/// <summary>
		/// Adds num troops of a type to a list (a negative num takes them); an entry that falls to 0
		/// leaves the list.
		/// </summary>
		private static void addArmy(List<ArmyDesc> list, int type, int num)
		{
			ArmyDesc a = list.Find(i => i.soldier_type == type);
			if (a == null)
			{
				a = armyDesc(type, 0);
				list.Add(a);
			}
			a.soldier_num += num;
			if (a.soldier_num <= 0)
			{
				list.Remove(a);
			}
		}

		private static void addDefence(List<DefenceInfo> list, int id, int num)
		{
			DefenceInfo d = list.Find(i => i.id == id);
			if (d == null)
			{
				d = new DefenceInfo();
				d.id = id;
				list.Add(d);
			}
			d.num += num;
			if (d.num <= 0)
			{
				list.Remove(d);
			}
		}
	}
}
