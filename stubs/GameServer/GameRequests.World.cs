// Stand-in for the game's server: the answers of the world-map and battle jobs, and what a march
// (GameRequests.Hero.cs) does at its target.
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// Seconds an army gathers on a resource tile before it turns home with its load.
		/// </summary>
		public const int GATHER_SECONDS = 5;
		/// <summary>
		/// What a gathering army brings home.
		/// </summary>
		public const int GATHER_LOAD = 1000;
		// The march actions (ArmyActionType) that do something at their target.
		private const int SPY_ACTION = 1;
		private const int ATTACK_ACTION = 2;
		private const int GATHER_ACTION = 3;
		private const int CAMP_ACTION = 5;
		private const int MONSTER_ACTION = 12;
		private const int REINFORCE_ACTION = 4;
		private const int MASS_MARCH_ACTION = 7;
		private const int SOURCE_HELP_ACTION = 8;
		private const int MISSILE_ACTION = 9;
		// The kinds of radar warning (RadarVO): a strike, troops or resources sent to help, a rally.
		private const int RADAR_STRIKE = 1;
		private const int RADAR_HELP = 2;
		private const int RADAR_RESOURCE_HELP = 3;
		private const int RADAR_MASS = 4;
		// The report views a MailDesc type opens (ReportHandle): a battle, or one the row picks.
		private const int BATTLE_REPORT = 1;
		private const int COMMON_REPORT = 3;
		// Report rows of conf_message_c: an attack won, a defence lost, scouting report, scouted,
		// gathering report, monster slain.
		private const int ATTACK_REPORT = 11;
		private const int DEFENCE_REPORT = 14;
		private const int SPY_REPORT = 22;
		private const int SPIED_REPORT = 21;
		private const int GATHER_REPORT = 42;
		private const int MONSTER_REPORT = 50;

		// Each army's current leg (out, staying, back): a step planned for a leg the army has left
		// (it was recalled) is dropped.
		private readonly Dictionary<ArmyInfo, int> _legs = new Dictionary<ArmyInfo, int>();

		partial void addWorldAnswers()
		{
			_answers[CmdID.ReqBigMap] = bigMap;
			_answers[CmdID.ReqBack] = back;
			_answers[CmdID.ReqAddBookmark] = addBookmark;
			_answers[CmdID.ReqChangeBookmark] = changeBookmark;
			_answers[CmdID.ReqDeleteBookmark] = deleteBookmark;
			_answers[CmdID.ReqAddBookmarkCap] = addBookmarkCap;
			_answers[CmdID.ReqRadarDesc] = radarDesc;
		}

		/// <summary>
		/// The world map: the kingdoms open to play (the players' kingdoms).
		/// </summary>
		private CsInfo bigMap(FrameConnection c, CsInfo req)
		{
			CsInfo rsp = reply(CmdID.RspBigMap);
			rsp.rsp_bigmap = new CmdRspBigMap();
			foreach (int k in _world.Kingdoms)
			{
				BigMapInfo open = new BigMapInfo();
				open.open_k = k;
				open.member_num = _world.PlayersIn(k);
				rsp.rsp_bigmap.openmap.Add(open);
			}
			return rsp;
		}

		/// <summary>
		/// Adds to a map reply the resource tiles, camps and monsters in the asked zones.
		/// </summary>
		private void mapObjects(CmdReqMapInfo req, CmdRspMapInfo rsp)
		{
			foreach (AreaPosition area in req.begin)
			{
				rsp.mapsoucenode_list.AddRange(_world.MapObjects(_world.Sources, area, ZONE_SIZE, ZONES_PER_ROW, s => s.position));
				rsp.mapcampnode_list.AddRange(_world.MapObjects(_world.Camps, area, ZONE_SIZE, ZONES_PER_ROW, s => s.position));
				rsp.mapmonsternode_list.AddRange(_world.MapObjects(_world.Monsters, area, ZONE_SIZE, ZONES_PER_ROW, s => s.position));
			}
		}

		/// <summary>
		/// Tells every online player that a resource tile, camp or monster has changed
		/// (RspGetMapInfo pushed, client_push 1); a camp of id 0 or a monster of res_id 0 is gone.
		/// </summary>
		private void tileChanged(MapSouceNode source, MapCampNode camp, MapMonsterNode monster)
		{
			foreach (int uin in _online.Keys)
			{
				CsInfo n = reply(CmdID.RspGetMapInfo);
				n.rsp_mapinfo = new CmdRspMapInfo();
				n.rsp_mapinfo.client_push = 1;
				if (source != null)
				{
					n.rsp_mapinfo.mapsoucenode_list.Add(source);
				}
				if (camp != null)
				{
					n.rsp_mapinfo.mapcampnode_list.Add(camp);
				}
				if (monster != null)
				{
					n.rsp_mapinfo.mapmonsternode_list.Add(monster);
				}
				notice(uin, n);
			}
		}

		/// <summary>
		/// A march at its target: a scout or an attack files its reports, a monster hunt its report
		/// and the monster is gone; a gathering army stays on its tile GATHER_SECONDS, a camp until
		/// recalled; every other march turns home at once.
		/// </summary>
		private void arrive(Player p, ArmyInfo army)
		{
			ArmyShowInfo show = army.show_info;
			if (show.status != MARCH_OUT)
			{
				return;
			}
			Player target = _world.CityAt(show.target);
			switch (show.type)
			{
				case SPY_ACTION:
					report(p, SPY_REPORT, new MailDesc { type = COMMON_REPORT, scout_info = scouted(target) }, target != null ? target.BaseInfo.user_name : position(show.target));
					if (target != null)
					{
						report(target, SPIED_REPORT, new MailDesc { type = COMMON_REPORT, scout_info = scouted(target) }, p.BaseInfo.user_name);
					}
					break;
				case ATTACK_ACTION:
					MapCampNode camp = _world.CampAt(show.target);
					Player defender = target ?? (camp != null ? _world.FindPlayer(camp.id) : null);
					report(p, ATTACK_REPORT, new MailDesc { type = BATTLE_REPORT }, defender != null ? defender.BaseInfo.user_name : position(show.target));
					if (defender != null)
					{
						report(defender, DEFENCE_REPORT, new MailDesc { type = BATTLE_REPORT }, p.BaseInfo.user_name);
					}
					break;
				case MONSTER_ACTION:
					MapMonsterNode monster = _world.MonsterAt(show.target);
					if (monster != null)
					{
						_world.Monsters.Remove(monster);
						tileChanged(null, null, new MapMonsterNode { position = monster.position });
						report(p, MONSTER_REPORT, new MailDesc { type = COMMON_REPORT }, monster.res_id.ToString(), monster.name);
					}
					break;
				case MISSILE_ACTION:
					// The missiles are spent on the target.
					army.army_desc.Clear();
					break;
				case GATHER_ACTION:
				case CAMP_ACTION:
					stay(p, army);
					return;
			}
			turnBack(p, army);
		}

		/// <summary>
		/// The army leaves the road for its tile (told by RspArmyInfoChange type 0 and
		/// RspOutSourceArmyChange): a camp stands there until recalled, a gathering army turns home
		/// after GATHER_SECONDS.
		/// </summary>
		private void stay(Player p, ArmyInfo army)
		{
			int leg = nextLeg(army);
			OutArmySourceInfo source = new OutArmySourceInfo();
			source.army_info = army;
			source.begintime = (int)World.Now;
			source.param = army.show_info.param;
			p.UserData.army_info.out_army.Remove(army);
			p.UserData.army_info.source_army.Add(source);
			army.show_info.status = 0;
			offRoad(p, army);
			sourceChange(p, source);
			if (army.show_info.type == CAMP_ACTION)
			{
				MapCampNode camp = new MapCampNode();
				camp.position = army.show_info.target;
				camp.id = p.Uin;
				camp.name = p.BaseInfo.user_name;
				camp.armyinst = army.show_info.inst_id;
				_world.Camps.Add(camp);
				tileChanged(null, camp, null);
				return;
			}
			MapSouceNode tile = _world.SourceAt(army.show_info.target);
			if (tile == null || tile.id != 0)
			{
				leave(p, source);
				return;
			}
			source.getspeed = GATHER_LOAD / GATHER_SECONDS;
			source.getnum = System.Math.Min(GATHER_LOAD, tile.leftnum);
			tile.id = p.Uin;
			tile.armyinst = army.show_info.inst_id;
			tile.begintime = source.begintime;
			tile.getspeed = source.getspeed;
			tile.getnum = source.getnum;
			tileChanged(tile, null, null);
			later(GATHER_SECONDS, () =>
			{
				if (onLeg(army, leg))
				{
					leave(p, source);
				}
			});
		}

		/// <summary>
		/// The army on a tile takes the road home: a camp is struck; a gathering army's load is
		/// filed in a gathering report and given to the city when it is home.
		/// </summary>
		private void leave(Player p, OutArmySourceInfo source)
		{
			ArmyInfo army = source.army_info;
			p.UserData.army_info.source_army.Remove(source);
			MapCampNode camp = _world.Camps.Find(m => m.id == p.Uin && m.armyinst == army.show_info.inst_id);
			if (camp != null)
			{
				_world.Camps.Remove(camp);
				tileChanged(null, new MapCampNode { position = camp.position }, null);
			}
			MapSouceNode tile = _world.SourceAt(army.show_info.target);
			if (tile != null && tile.id == p.Uin && tile.armyinst == army.show_info.inst_id)
			{
				source.got = System.Math.Min(source.getnum, ((int)World.Now - source.begintime) * source.getspeed);
				tile.leftnum -= source.got;
				tile.id = 0;
				tile.armyinst = 0;
				tileChanged(tile, null, null);
			}
			OutArmySourceInfo gone = ProtoBuf.Serializer.DeepClone(source);
			gone.army_info.show_info.type = 0;
			sourceChange(p, gone);
			p.UserData.army_info.out_army.Add(army);
			if (source.got > 0)
			{
				report(p, GATHER_REPORT, new MailDesc { type = COMMON_REPORT, gather_info = new GatherInfo { source = source.got, param = tile.type } }, source.got.ToString(), position(army.show_info.target));
			}
			turnBack(p, army, tile != null ? tile.type : 0, source.got);
		}

		/// <summary>
		/// The march turns home and is there MARCH_SECONDS later, with load of resource type
		/// (source1 ... source5) for the city.
		/// </summary>
		private void turnBack(Player p, ArmyInfo army, int type = 0, int load = 0)
		{
			int leg = nextLeg(army);
			march(p, army, MARCH_BACK);
			later(MARCH_SECONDS, () =>
			{
				if (!onLeg(army, leg))
				{
					return;
				}
				_legs.Remove(army);
				p.UserData.army_info.out_army.Remove(army);
				p.ReturnTroops(army.army_desc);
				march(p, army, 0);
				if (load > 0)
				{
					Cost got = new Cost();
					switch (type)
					{
						case 1: got.source1 = (ulong)load; break;
						case 2: got.source2 = (ulong)load; break;
						case 3: got.source3 = (ulong)load; break;
						case 4: got.source4 = (ulong)load; break;
						default: got.source5 = (ulong)load; break;
					}
					p.Give(got);
					CsInfo city = reply(CmdID.RspCityStatusChange);
					city.ext_info = new CsExtInfo();
					city.ext_info.rsp_city_status_change = new CmdRspCityStatusChange();
					city.ext_info.rsp_city_status_change.uin = p.Uin;
					city.ext_info.rsp_city_status_change.source_change_info = sources(p);
					notice(p.Uin, city);
				}
			});
		}

		private bool onLeg(ArmyInfo army, int leg)
		{
			int now;
			return _legs.TryGetValue(army, out now) && now == leg;
		}

		private int nextLeg(ArmyInfo army)
		{
			int leg;
			_legs.TryGetValue(army, out leg);
			_legs[army] = ++leg;
			return leg;
		}

		/// <summary>
		/// The item a march on its way out is recalled with (items_c 352, UseSingleItemView).
		/// </summary>
		private const int RECALL_ITEM = 352;

		/// <summary>
		/// Recalls an army: one on a tile turns home now, one on its way out too for the recall item
		/// or, with none held, its price in gems (useOrBuy). Told by notices.
		/// </summary>
		private CsInfo back(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			int inst = req.req_back != null ? req.req_back.inst_id : 0;
			if (p == null)
			{
				return null;
			}
			OutArmySourceInfo source = p.UserData.army_info.source_army.Find(s => s.army_info.show_info.inst_id == inst);
			ArmyInfo army = p.UserData.army_info.out_army.Find(a => a.show_info.inst_id == inst);
			if (source != null)
			{
				leave(p, source);
			}
			else if (army != null && army.show_info.status == MARCH_OUT && useOrBuy(p, RECALL_ITEM))
			{
				itemChanged(p, p.AddItem(RECALL_ITEM, 0));
				turnBack(p, army);
			}
			return null;
		}

		/// <summary>
		/// Shows every online player where the march now is on the map (RspArmyInfo); one home or
		/// off the road is taken off the map (a show info with no from and target).
		/// </summary>
		private void onMap(Player p, ArmyInfo army)
		{
			ArmyShowInfo show = army.show_info;
			show.index = p.Uin + "_" + show.inst_id;
			ArmyShowInfo shown = show;
			if (show.status == 0)
			{
				shown = new ArmyShowInfo();
				shown.index = show.index;
				shown.id = show.id;
			}
			radar(p, army);
			foreach (int uin in _online.Keys)
			{
				CsInfo n = reply(CmdID.RspArmyInfo);
				n.rsp_armyinfo = new CmdRspArmyInfo();
				n.rsp_armyinfo.armyinfo_list.Add(shown);
				notice(uin, n);
			}
		}

		/// <summary>
		/// Warns the owner of each other city at a march's target while the march comes
		/// (RspRadarInfoChange; an entry of type 0 when it has arrived or turned back).
		/// </summary>
		private void radar(Player p, ArmyInfo army)
		{
			ArmyShowInfo show = army.show_info;
			foreach (Player target in _world.Players.Values)
			{
				if (target == p || !World.SamePlace(target.BaseInfo.city_position, show.target))
				{
					continue;
				}
				DBRadar warnings = target.UserData.db_radar;
				DBRadarInfo w = warnings.rader_list.Find(r => r.uin == p.Uin && r.army_inst_id == show.inst_id);
				if (w == null && show.status != MARCH_OUT)
				{
					continue;
				}
				if (w == null)
				{
					w = new DBRadarInfo();
					w.inst_id = ++warnings.base_inst;
					w.type = show.type == REINFORCE_ACTION ? RADAR_HELP : show.type == SOURCE_HELP_ACTION ? RADAR_RESOURCE_HELP : show.type == MASS_MARCH_ACTION ? RADAR_MASS : RADAR_STRIKE;
					w.uin = p.Uin;
					w.army_inst_id = show.inst_id;
					w.progress_info = new ProgressInfo();
					w.progress_info.type = ProgressType.ArmyProgress;
					w.progress_info.param = p.Uin + "_" + show.inst_id;
					w.progress_info.begin = (uint)show.begin_time;
					w.progress_info.totaltime = (uint)show.total_time;
					warnings.rader_list.Add(w);
				}
				else if (show.status != MARCH_OUT)
				{
					warnings.rader_list.Remove(w);
					w = new DBRadarInfo { inst_id = w.inst_id, uin = w.uin, army_inst_id = w.army_inst_id };
				}
				CsInfo n = reply(CmdID.RspRadarInfoChange);
				n.ext_info1 = new CsExtInfo1();
				n.ext_info1.rsp_radar_info_change = new CmdRspRadarInfoChange();
				n.ext_info1.rsp_radar_info_change.radar_info_list.Add(w);
				notice(target.Uin, n);
			}
		}

		/// <summary>
		/// What the radar knows of a coming march: its army and hero and whose it is.
		/// </summary>
		private CsInfo radarDesc(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqRadarDesc r = req.ext_info1 != null ? req.ext_info1.req_radar_desc : null;
			DBRadarInfo w = p != null && r != null ? p.UserData.db_radar.rader_list.Find(i => i.inst_id == r.inst_id) : null;
			Player from = w != null ? _world.FindPlayer(w.uin) : null;
			ArmyInfo army = from != null ? from.UserData.army_info.out_army.Find(a => a.show_info.inst_id == w.army_inst_id) : null;
			if (army == null)
			{
				return reply(CmdID.RspRadarDesc, ResultCode.INVALID_REQUEST);
			}
			CmdRspRadarDesc d = new CmdRspRadarDesc();
			d.army_info = army;
			d.user_name = from.BaseInfo.user_name;
			if (army.hero_id != 0)
			{
				d.hero_name = from.Hero.hero_name;
				d.hero_level = from.Hero.hero_level;
			}
			DBUnionData union = _world.FindAlliance(from.UnionId);
			if (union != null)
			{
				d.union_name = union.union_name;
				d.union_nick = union.union_nick;
			}
			CsInfo rsp = reply(CmdID.RspRadarDesc);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_radar_desc = d;
			return rsp;
		}

		// Tells the owner its army has left the road (RspArmyInfoChange of a copy with type 0).
		private void offRoad(Player p, ArmyInfo army)
		{
			ArmyInfo gone = ProtoBuf.Serializer.DeepClone(army);
			gone.show_info.type = 0;
			CsInfo n = reply(CmdID.RspArmyInfoChange);
			n.ext_info = new CsExtInfo();
			n.ext_info.rsp_army_info_change = new CmdRspArmyInfoChange();
			n.ext_info.rsp_army_info_change.armyinfo_list = gone;
			notice(p.Uin, n);
			onMap(p, army);
		}

		private void sourceChange(Player p, OutArmySourceInfo source)
		{
			CsInfo n = reply(CmdID.RspOutSourceArmyChange);
			n.ext_info = new CsExtInfo();
			n.ext_info.rsp_out_source_army_change = new CmdRspOutSourceArmyChange();
			n.ext_info.rsp_out_source_army_change.out_source_army = source;
			notice(p.Uin, n);
		}

		// Files a report in p's report box and tells p's client.
		private void report(Player p, int wordId, MailDesc desc, params string[] param)
		{
			_world.FileReport(p.Uin, wordId, desc, param);
			mailChanged(p);
		}

		// What a scout sees of its target: a city's resources (ScoutInfo type 1, the one that shows
		// them; none on a tile without a city); the other parts are empty, as the stand-in scouts
		// nothing else.
		private static ScoutInfo scouted(Player target)
		{
			DBBaseInfo b = target != null ? target.BaseInfo : new DBBaseInfo();
			return new ScoutInfo { type = 1, sourceinfo = new ScoutSourceInfo { source1 = (int)b.source1, source2 = (int)b.source2, source3 = (int)b.source3, source4 = (int)b.source4, source5 = (int)b.source5 },
				army_info = new ScoutArmyInfo(), coll_army_info = new ScoutReinforceUserInfo(), user_info = new ScoutReinforceUserInfo(), building_info = new ScoutBuildingInfo(),
				hero_info = new ScoutHeroInfo(), defence_info = new ScoutDefenceInfo() };
		}

		private static string position(Position pos)
		{
			return pos.k + ":" + pos.x + ":" + pos.y;
		}

		/// <summary>
		/// Bookmarks a tile; refused when the tile is bookmarked already or the list is full.
		/// </summary>
		private CsInfo addBookmark(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			BookmarkInfo b = req.ext_info1 != null && req.ext_info1.req_add_bookmark != null ? req.ext_info1.req_add_bookmark.bookmark_info : null;
			DBBookmarkInfo marks = p != null ? p.UserData.bookmark_info : null;
			if (b == null || b.position == null || marks.bookmark_info_list.Count >= marks.max_num
				|| marks.bookmark_info_list.Exists(m => m.position.k == b.position.k && m.position.x == b.position.x && m.position.y == b.position.y))
			{
				return reply(CmdID.RspAddBookmark, ResultCode.INVALID_REQUEST);
			}
			int last = 0;
			marks.bookmark_info_list.ForEach(m => last = System.Math.Max(last, m.intst_id));
			b.intst_id = last + 1;
			marks.bookmark_info_list.Add(b);
			CsInfo rsp = reply(CmdID.RspAddBookmark);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_add_bookmark = new CmdRspAddBookmark();
			rsp.ext_info1.rsp_add_bookmark.bookmark_info = b;
			return rsp;
		}

		/// <summary>
		/// Renames a bookmark and sets its kind.
		/// </summary>
		private CsInfo changeBookmark(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqChangeBookmark r = req.ext_info1 != null ? req.ext_info1.req_change_bookmark : null;
			BookmarkInfo b = p != null && r != null ? p.UserData.bookmark_info.bookmark_info_list.Find(m => m.intst_id == r.inst_id) : null;
			if (b == null)
			{
				return reply(CmdID.RspChangeBookmark, ResultCode.INVALID_REQUEST);
			}
			b.title = r.title;
			b.type = r.type;
			CsInfo rsp = reply(CmdID.RspChangeBookmark);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_change_bookmark = new CmdRspChangeBookmark();
			rsp.ext_info1.rsp_change_bookmark.bookmark_info = b;
			return rsp;
		}

		private CsInfo deleteBookmark(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqDeleteBookmark r = req.ext_info1 != null ? req.ext_info1.req_delete_bookmark : null;
			if (p == null || r == null || p.UserData.bookmark_info.bookmark_info_list.RemoveAll(m => m.intst_id == r.inst_id) == 0)
			{
				return reply(CmdID.RspDeleteBookmark, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspDeleteBookmark);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_delete_bookmark = new CmdRspDeleteBookmark();
			rsp.ext_info1.rsp_delete_bookmark.inst_id = r.inst_id;
			return rsp;
		}

		/// <summary>
		/// Raises the bookmark cap by BOOKMARK_CAP_STEP for one item from the bag; refused without one.
		/// </summary>
		private CsInfo addBookmarkCap(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqAddBookmarkCap r = req.ext_info1 != null ? req.ext_info1.req_add_bookmark_cap : null;
			if (p == null || r == null || p.ItemCount(r.item_id) <= 0)
			{
				return reply(CmdID.RspAddBookmarkCap, ResultCode.INVALID_REQUEST);
			}
			DBItemInfo item = p.AddItem(r.item_id, -1);
			p.UserData.bookmark_info.max_num += BOOKMARK_CAP_STEP;
			CsInfo rsp = reply(CmdID.RspAddBookmarkCap);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_add_bookmark_cap = new CmdRspAddBookmarkCap();
			rsp.ext_info1.rsp_add_bookmark_cap.cash = p.BaseInfo.cash;
			rsp.ext_info1.rsp_add_bookmark_cap.item_info = item;
			rsp.ext_info1.rsp_add_bookmark_cap.bookmark_cap = p.UserData.bookmark_info.max_num;
			return rsp;
		}

		/// <summary>
		/// Bookmarks one bookmark-capacity item adds.
		/// </summary>
		private const int BOOKMARK_CAP_STEP = 10;
	}
}
