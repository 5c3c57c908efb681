// Stand-in for the game's server: the city's buildings, and the stop and speed-up of every kind of timer.
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	/// <summary>
	/// Build, upgrade, demolish and move a building, read buildings back, and stop or speed up a timer.
	/// A building's work runs as a BuildProgress timer whose param is its plot; the building shows the
	/// work in its status (1 upgrading, 2 being built, 3 being demolished) until the client, seeing the
	/// timer over, asks for the plot again and the work is done then. Costs and times come from the
	/// game's own tables (build_c, items_c, conf_goods_c), as the client shows them.
	/// </summary>
	internal partial class GameRequests
	{
		private const int BUILDING_UPGRADING = (int)BuildingStatus.update;
		private const int BUILDING_BUILDING = (int)BuildingStatus.build;
		private const int BUILDING_DEMOLISHING = (int)BuildingStatusEnum.DESTROYING;
		/// <summary>
		/// The class (build_class) of the stronghold, whose level is the city's level.
		/// </summary>
		private const int STRONGHOLD_CLASS = 1;
		/// <summary>
		/// The item a move takes (BuildingArea / BaseBuilding.switchBuilding), else its price in gems.
		/// </summary>
		private const int MOVE_ITEM = 4;

		partial void addBuildingAnswers()
		{
			_answers[CmdID.ReqBuild] = reqBuild;
			_answers[CmdID.ReqBuildUpdate] = reqBuildUpdate;
			_answers[CmdID.ReqBuildCancel] = reqBuildCancel;
			_answers[CmdID.ReqBuildMove] = reqBuildMove;
			_answers[CmdID.ReqBuildingStop] = reqBuildingStop;
			_answers[CmdID.ReqGetBuildingList] = reqGetBuildingList;
			_answers[CmdID.ReqProgressStop] = reqProgressStop;
			_answers[CmdID.ReqProgressSpeed] = reqProgressSpeed;
		}

		/// <summary>
		/// A new building of build_type on an empty plot: timed (its resources paid, a timer of its
		/// build time) or quick (its gem price paid, standing at once).
		/// </summary>
		private CsInfo reqBuild(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuild r = req.req_build;
			BuildAdvancedVO conf = r != null ? BuildConfProxy.instance.getBuildAdvancedVOByID(r.build_type) : null;
			if (p == null || conf == null || buildingAt(p, r.pos) != null)
			{
				return reply(CmdID.RspBuild, ResultCode.INVALID_REQUEST);
			}
			Cost cost = workCost(conf, r.quick != 0);
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspBuild, r.quick != 0 ? ResultCode.NOT_ENOUGH_CASH : ResultCode.NOT_ENOUGH_RESOURCES);
			}
			DBBuilding buildings = p.UserData.building_info;
			BuildingBaseInfo b = new BuildingBaseInfo();
			b.inst = ++buildings.base_inst;
			b.type = conf.id;
			b.level = conf.level;
			b.pos = r.pos;
			buildings.building_list.Add(b);

			CsInfo rsp = reply(CmdID.RspBuild);
			rsp.rsp_build = new CmdRspBuild();
			if (r.quick == 0)
			{
				b.status = BUILDING_BUILDING;
				rsp.rsp_build.progress_info = p.StartTimer(ProgressType.BuildProgress, (uint)conf.costTime, b.pos.ToString(), cost);
			}
			else
			{
				baseQuestsDone(p);
			}
			rsp.rsp_build.building_info = b;
			rsp.rsp_build.source_change_info = sources(p);
			rsp.rsp_build.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Upgrades building inst_id to its next level: timed (it stays at its level, upgrading, until
		/// the timer is over) or quick (at the next level at once).
		/// </summary>
		private CsInfo reqBuildUpdate(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuildUpdate r = req.req_build_update;
			BuildingBaseInfo b = p != null && r != null ? p.UserData.building_info.building_list.Find(x => x.inst == r.inst_id) : null;
			BuildAdvancedVO next = b != null && b.status == 0 ? nextLevel(b) : null;
			if (next == null)
			{
				return reply(CmdID.RspBuildUpdate, ResultCode.INVALID_REQUEST);
			}
			Cost cost = workCost(next, r.quick != 0);
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspBuildUpdate, r.quick != 0 ? ResultCode.NOT_ENOUGH_CASH : ResultCode.NOT_ENOUGH_RESOURCES);
			}
			CsInfo rsp = reply(CmdID.RspBuildUpdate);
			rsp.rsp_build_update = new CmdRspBuildUpdate();
			if (r.quick == 0)
			{
				b.status = BUILDING_UPGRADING;
				rsp.rsp_build_update.progress_info = p.StartTimer(ProgressType.BuildProgress, (uint)next.costTime, b.pos.ToString(), cost);
			}
			else
			{
				upgrade(p, b);
				baseQuestsDone(p);
			}
			rsp.rsp_build_update.building_info = b;
			rsp.rsp_build_update.source_change_info = sources(p);
			rsp.rsp_build_update.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Demolishes building inst_id: item_id 0 starts a timer of its demolish time; a fast-demolish
		/// item (ConfirmDestructView) takes one of those, else its price in gems, and the plot is
		/// empty at once.
		/// </summary>
		private CsInfo reqBuildCancel(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuildCancel r = req.req_build_cancel;
			BuildingBaseInfo b = p != null && r != null ? p.UserData.building_info.building_list.Find(x => x.inst == r.inst_id) : null;
			if (b == null || b.status != 0)
			{
				return reply(CmdID.RspBuildCancel, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspBuildCancel);
			rsp.rsp_build_cancel = new CmdRspBuildCancel();
			if (r.item_id == 0)
			{
				b.status = BUILDING_DEMOLISHING;
				BuildAdvancedVO conf = BuildConfProxy.instance.getBuildAdvancedVOByID(b.type);
				rsp.rsp_build_cancel.progress_info = p.StartTimer(ProgressType.BuildProgress, (uint)conf.destructTime, b.pos.ToString(), null);
				rsp.rsp_build_cancel.building_info = b;
			}
			else
			{
				if (!takeItemOrGems(p, r.item_id))
				{
					return reply(CmdID.RspBuildCancel, ResultCode.NOT_ENOUGH_CASH);
				}
				p.UserData.building_info.building_list.Remove(b);
				rsp.rsp_build_cancel.building_info = emptyPlot(b.pos);
				rsp.rsp_build_cancel.item_id = r.item_id;
				rsp.rsp_build_cancel.item_num = p.ItemCount(r.item_id);
			}
			rsp.rsp_build_cancel.source_change_info = sources(p);
			rsp.rsp_build_cancel.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Moves the idle building on from_pos to to_pos, and the one on to_pos, if any, to from_pos;
		/// takes a move item, else its price in gems. The reply names what each plot now holds (an
		/// empty plot as type 0); the gems and items go to the client as a notice.
		/// </summary>
		private CsInfo reqBuildMove(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuildMove r = req.req_build_move;
			BuildingBaseInfo from = p != null && r != null ? buildingAt(p, r.from_pos) : null;
			BuildingBaseInfo to = from != null ? buildingAt(p, r.to_pos) : null;
			if (from == null || from.status != 0 || (to != null && to.status != 0) || r.from_pos == r.to_pos)
			{
				return reply(CmdID.RspBuildMove, ResultCode.INVALID_REQUEST);
			}
			if (!takeItemOrGems(p, MOVE_ITEM))
			{
				return reply(CmdID.RspBuildMove, ResultCode.NOT_ENOUGH_CASH);
			}
			from.pos = r.to_pos;
			if (to != null)
			{
				to.pos = r.from_pos;
			}
			CsInfo goods = reply(CmdID.RspNoticeCashOrGoodsUpdate);
			goods.ext_info = new CsExtInfo();
			goods.ext_info.rsp_notice_cash_or_goods_update = new CmdRspNoticeCashOrGoodsUpdate();
			goods.ext_info.rsp_notice_cash_or_goods_update.cash = p.BaseInfo.cash;
			goods.ext_info.rsp_notice_cash_or_goods_update.item_list.Add(p.AddItem(MOVE_ITEM, 0));
			notice(p.Uin, goods);

			CsInfo rsp = reply(CmdID.RspBuildMove);
			rsp.rsp_build_move = new CmdRspBuildMove();
			rsp.rsp_build_move.from_building_info = to ?? emptyPlot(r.from_pos);
			rsp.rsp_build_move.to_building_info = from;
			return rsp;
		}

		/// <summary>
		/// Stops the work on the building of plot pos: its timer ends, what it cost comes back, and
		/// the building is as before (a new one is gone). The client then asks for the plot.
		/// </summary>
		private CsInfo reqBuildingStop(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuildingStop r = req.ext_info1 != null ? req.ext_info1.req_building_stop : null;
			ProgressInfo timer = p != null && r != null ? buildTimer(p, r.pos) : null;
			if (timer == null)
			{
				return reply(CmdID.RspBuildingStop, ResultCode.INVALID_REQUEST);
			}
			p.Give(p.EndTimer(timer.progress_inst));
			BuildingBaseInfo b = buildingAt(p, r.pos);
			if (b != null && b.status == BUILDING_BUILDING)
			{
				p.UserData.building_info.building_list.Remove(b);
			}
			else if (b != null)
			{
				b.status = 0;
			}
			CsInfo rsp = reply(CmdID.RspBuildingStop);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_building_stop = new CmdRspBuildingStop();
			rsp.ext_info1.rsp_building_stop.del_progress = stopped(timer);
			rsp.ext_info1.rsp_building_stop.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// What stands on each asked plot (an empty plot as type 0), after finishing the work whose
		/// timer is over.
		/// </summary>
		private CsInfo reqGetBuildingList(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null || req.req_get_building_list == null)
			{
				return reply(CmdID.RspGetBuildingList, ResultCode.INVALID_REQUEST);
			}
			foreach (ProgressInfo timer in p.UserData.progress_info.progress_info.ToArray())
			{
				if (timer.type == ProgressType.BuildProgress && World.Now - timer.begin + timer.speedtime >= timer.totaltime)
				{
					p.EndTimer(timer.progress_inst);
					finishWork(p, buildingAt(p, int.Parse(timer.param)));
					baseQuestsDone(p);
				}
			}
			CsInfo rsp = reply(CmdID.RspGetBuildingList);
			rsp.rsp_get_building_list = new CmdRspGetBuildingList();
			foreach (int pos in req.req_get_building_list.pos_list)
			{
				rsp.rsp_get_building_list.building_list.Add(buildingAt(p, pos) ?? emptyPlot(pos));
			}
			rsp.rsp_get_building_list.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Stops any timer (research, training, defence build, forging, super weapon): it ends and
		/// what it cost comes back. The area that started it reads the reply by the timer's type.
		/// </summary>
		private CsInfo reqProgressStop(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqProgressStop r = req.ext_info1 != null ? req.ext_info1.req_progress_stop : null;
			ProgressInfo timer = p != null && r != null ? p.FindTimer(r.progress_inst_id) : null;
			if (timer == null)
			{
				return reply(CmdID.RspProgressStop, ResultCode.INVALID_REQUEST);
			}
			p.Give(p.EndTimer(timer.progress_inst));
			CsInfo rsp = reply(CmdID.RspProgressStop);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_progress_stop = new CmdRspProgressStop();
			rsp.ext_info1.rsp_progress_stop.del_progress = stopped(timer);
			rsp.ext_info1.rsp_progress_stop.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Speeds up a timer: item 0 is the free speed-up and brings it to its end; a speed-up item
		/// (one taken from the bag) takes its seconds (item_param1) off. The timer stays until the area
		/// that owns it is asked again, as at its natural end.
		/// </summary>
		private CsInfo reqProgressSpeed(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqProgressSpeed r = req.req_progress_speed;
			ProgressInfo timer = p != null && r != null ? p.FindTimer(r.progress_inst_id) : null;
			if (timer == null)
			{
				return reply(CmdID.RspProgressSpeed, ResultCode.INVALID_REQUEST);
			}
			int left = (int)timer.totaltime - (int)(World.Now - timer.begin) - timer.speedtime;
			int seconds = left;
			if (r.item_id != 0)
			{
				if (p.ItemCount(r.item_id) <= 0)
				{
					return reply(CmdID.RspProgressSpeed, ResultCode.NOT_ENOUGH_ITEMS);
				}
				p.AddItem(r.item_id, -1);
				seconds = Math.Min(left, itemConf(r.item_id).nParam);
			}
			timer.speedtime += Math.Max(seconds, 0);
			CsInfo rsp = reply(CmdID.RspProgressSpeed);
			rsp.rsp_progress_speed = new CmdRspProgressSpeed();
			rsp.rsp_progress_speed.item_id = r.item_id;
			rsp.rsp_progress_speed.item_num = p.ItemCount(r.item_id);
			rsp.rsp_progress_speed.progress_info = timer;
			rsp.rsp_progress_speed.svr_time = World.Now;
			return rsp;
		}

		private static BuildingBaseInfo buildingAt(Player p, int pos)
		{
			return p.UserData.building_info.building_list.Find(b => b.pos == pos);
		}

		private static ProgressInfo buildTimer(Player p, int pos)
		{
			return p.UserData.progress_info.progress_info.Find(t => t.type == ProgressType.BuildProgress && t.param == pos.ToString());
		}

		/// <summary>
		/// A plot with no building, as the client clears one (type 0).
		/// </summary>
		private static BuildingBaseInfo emptyPlot(int pos)
		{
			BuildingBaseInfo b = new BuildingBaseInfo();
			b.pos = pos;
			return b;
		}

		/// <summary>
		/// A stopped timer as the client drops it: begun at 0, so it reads as over.
		/// </summary>
		private static ProgressInfo stopped(ProgressInfo timer)
		{
			timer.begin = 0;
			return timer;
		}

		/// <summary>
		/// The conf of a building's next level, null at its top level.
		/// </summary>
		private static BuildAdvancedVO nextLevel(BuildingBaseInfo b)
		{
			BuildAdvancedVO conf = BuildConfProxy.instance.getBuildAdvancedVOByID(b.type);
			return conf != null && conf.nextLevelBuildingID != 0 ? BuildConfProxy.instance.getBuildAdvancedVOByID(conf.nextLevelBuildingID) : null;
		}

		/// <summary>
		/// What building or upgrading to conf costs: its resources (build_resource, the sixth being
		/// gems), or for a quick one the gem price the client shows for it (noSourceCost).
		/// </summary>
		private static Cost workCost(BuildAdvancedVO conf, bool quick)
		{
			Cost cost = new Cost();
			if (quick)
			{
				if (!ItemConfProxy.GetInstance.isDone)
				{
					ItemConfProxy.GetInstance.SetSource();
				}
				cost.cash = conf.noSourceCost;
				return cost;
			}
			List<int> need = conf.needSource;
			cost.source1 = need.Count > 0 ? (ulong)need[0] : 0;
			cost.source2 = need.Count > 1 ? (ulong)need[1] : 0;
			cost.source3 = need.Count > 2 ? (ulong)need[2] : 0;
			cost.source4 = need.Count > 3 ? (ulong)need[3] : 0;
			cost.source5 = need.Count > 4 ? (ulong)need[4] : 0;
			cost.cash = need.Count > 5 ? need[5] : 0;
			return cost;
		}

		/// <summary>
		/// Ends the work on building b: a new one stands, an upgrade reaches the next level, a
		/// demolished one is gone.
		/// </summary>
		private static void finishWork(Player p, BuildingBaseInfo b)
		{
			if (b == null)
			{
				return;
			}
			if (b.status == BUILDING_UPGRADING)
			{
				upgrade(p, b);
			}
			else if (b.status == BUILDING_DEMOLISHING)
			{
				p.UserData.building_info.building_list.Remove(b);
			}
			b.status = 0;
		}

		/// <summary>
		/// Puts building b at its next level; the stronghold's level is the city's, and the level it
		/// reaches gives its gift's resources (conf_upgradegift_c's resgift, the sixth being gems).
		/// </summary>
		private static void upgrade(Player p, BuildingBaseInfo b)
		{
			BuildAdvancedVO next = nextLevel(b);
			b.type = next.id;
			b.level = next.level;
			if (next.type == STRONGHOLD_CLASS)
			{
				p.BaseInfo.level = next.level;
				string[] gift = StrongHoldProxy.instance.getStrongHoldVOByID(next.id).upgradegiftRecList;
				p.Give(new Cost { source1 = ulong.Parse(gift[0]), source2 = ulong.Parse(gift[1]), source3 = ulong.Parse(gift[2]), source4 = ulong.Parse(gift[3]), source5 = ulong.Parse(gift[4]), cash = int.Parse(gift[5]) });
			}
		}

		/// <summary>
		/// Takes one of the item, else its shop price in gems; false, with nothing taken, when the
		/// player has neither.
		/// </summary>
		private static bool takeItemOrGems(Player p, int itemId)
		{
			if (p.ItemCount(itemId) > 0)
			{
				p.AddItem(itemId, -1);
				return true;
			}
			int price = itemConf(itemId).nPrice;
			Cost cost = new Cost();
			cost.cash = price;
			return price >= 0 && p.Pay(cost);
		}

		/// <summary>
		/// An item's row of items_c as the client reads it; the table is parsed here when no client in
		/// this process has done so.
		/// </summary>
		private static ItemVO itemConf(int itemId)
		{
			if (!ItemConfProxy.GetInstance.isDone)
			{
				ItemConfProxy.GetInstance.SetSource();
			}
			return ItemConfProxy.GetInstance.GetItemVOByID(itemId);
		}
	}
}
