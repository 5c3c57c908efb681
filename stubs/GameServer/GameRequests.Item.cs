// Stand-in for the game's server: the answers of the items area (store, bag, buffs, VIP, relocation,
// purchases with real money).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		// The item functions (items_c item_func) that add a resource: func_add_res1..5 of conf_config_c.
		private const int FUNC_ADD_RES1 = 31;
		private const int FUNC_ADD_RES5 = 35;
		// A kingdom's tiles run 0..511 on each axis.
		internal const int KINGDOM_SIZE = ZONE_SIZE * ZONES_PER_ROW;

		partial void addItemAnswers()
		{
			_answers[CmdID.ReqBuyItem] = reqBuyItem;
			_answers[CmdID.ReqUseItem] = reqUseItem;
			_answers[CmdID.ReqAddBuff] = reqAddBuff;
			_answers[CmdID.ReqAddVipPoints] = reqAddVipPoints;
			_answers[CmdID.ReqVipOn] = reqVipOn;
			_answers[CmdID.ReqGetVipInfo] = reqGetVipInfo;
			_answers[CmdID.ReqMove] = reqMove;
		}

		/// <summary>
		/// Buys item_num of a store product (item_id is conf_goods_c's product id) for its price in
		/// gems; refused when the player has too few gems.
		/// </summary>
		private CsInfo reqBuyItem(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuyItem r = req.req_buyitem;
			Dictionary<string, string> goods = r == null ? null : Conf.Row("conf_goods_c", "Conf_Goods", "id", r.item_id);
			if (p == null || goods == null || r.item_num <= 0)
			{
				return reply(CmdID.RspBuyItem, ResultCode.INVALID_REQUEST);
			}
			Cost cost = new Cost();
			cost.cash = int.Parse(goods["goods_price"]) * r.item_num;
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspBuyItem, ResultCode.NOT_ENOUGH_CASH);
			}
			DBItemInfo item = p.AddItem(int.Parse(goods["goods_itemid"]), r.item_num);
			CsInfo rsp = reply(CmdID.RspBuyItem);
			rsp.rsp_buyitem = new CmdRspBuyItem();
			rsp.rsp_buyitem.item_id = item.item_id;
			rsp.rsp_buyitem.item_num = item.item_num;
			rsp.rsp_buyitem.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Uses one item of the bag: a resource item (func_add_res1..5) adds its item_param1 to that
		/// resource, a chest gives what its item_show lists (type_id_count|...); refused when the
		/// player holds none.
		/// </summary>
		private CsInfo reqUseItem(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUseItem r = req.req_use_item;
			Dictionary<string, string> conf = r == null ? null : Conf.Row("items_c", "ItemsData", "item_id", r.item_id);
			if (p == null || conf == null)
			{
				return reply(CmdID.RspUseItem, ResultCode.INVALID_REQUEST);
			}
			if (p.ItemCount(r.item_id) <= 0)
			{
				return reply(CmdID.RspUseItem, ResultCode.NOT_ENOUGH_ITEMS);
			}
			DBItemInfo used = p.AddItem(r.item_id, -1);
			CsInfo rsp = reply(CmdID.RspUseItem);
			rsp.rsp_use_item = new CmdRspUseItem();
			int func = int.Parse(conf["item_func"]);
			if (func >= FUNC_ADD_RES1 && func <= FUNC_ADD_RES5)
			{
				Cost gain = new Cost();
				ulong amount = ulong.Parse(conf["item_param1"]);
				switch (func - FUNC_ADD_RES1 + 1)
				{
					case 1: gain.source1 = amount; break;
					case 2: gain.source2 = amount; break;
					case 3: gain.source3 = amount; break;
					case 4: gain.source4 = amount; break;
					default: gain.source5 = amount; break;
				}
				p.Give(gain);
			}
			useHeroItem(p, func, int.Parse(conf["item_param1"]));
			foreach (string show in conf["item_show"].Split('|'))
			{
				string[] parts = show.Split('_');
				if (parts.Length == 3)
				{
					AwardInfo award = new AwardInfo();
					// item_show counts its kinds from 1 (ShowItemSubRender): kind 1 is AWARD_ITEM (0).
					award.type = (AwardType)(int.Parse(parts[0]) - 1);
					award.id = int.Parse(parts[1]);
					award.param = int.Parse(parts[2]);
					giveAward(p, award);
					rsp.rsp_use_item.award_list.Add(award);
				}
			}
			rsp.rsp_use_item.item_id = used.item_id;
			rsp.rsp_use_item.item_num = used.item_num;
			rsp.rsp_use_item.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Uses a boost item: the buff (buffset_c) runs for the item's item_duration from now, or
		/// afresh if it was running; the buffs it conflicts with end (told by RspNoticeBuffChange with
		/// end time 0).
		/// Refused when the player holds none of the item.
		/// </summary>
		private CsInfo reqAddBuff(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqAddBuff r = req.ext_info1 != null ? req.ext_info1.req_add_buff : null;
			Dictionary<string, string> item = r == null ? null : Conf.Row("items_c", "ItemsData", "item_id", r.item_id);
			Dictionary<string, string> buff = r == null ? null : Conf.Row("buffset_c", "BuffSet", "buff_id", r.buff_id);
			if (p == null || item == null || buff == null)
			{
				return reply(CmdID.RspAddBuff, ResultCode.INVALID_REQUEST);
			}
			if (p.ItemCount(r.item_id) <= 0)
			{
				return reply(CmdID.RspAddBuff, ResultCode.NOT_ENOUGH_ITEMS);
			}
			DBItemInfo used = p.AddItem(r.item_id, -1);
			List<ItemBuff> buffs = p.UserData.buff_info.item_buff;
			CsInfo ended = reply(CmdID.RspNoticeBuffChange);
			ended.ext_info1 = new CsExtInfo1();
			ended.ext_info1.rsp_notice_buff_change = new CmdRspNoticeBuffChange();
			foreach (string conflict in buff["buff_conflictbuff"].Split('|'))
			{
				ItemBuff other = buffs.Find(b => b.buff_id.ToString() == conflict && b.end_time > World.Now);
				if (other != null)
				{
					// An ended buff is told with end time 0.
					buffs.Remove(other);
					other.end_time = 0;
					ended.ext_info1.rsp_notice_buff_change.item_buff.Add(other);
				}
			}
			if (ended.ext_info1.rsp_notice_buff_change.item_buff.Count > 0)
			{
				notice(p.Uin, ended);
			}
			buffs.RemoveAll(b => b.buff_id == r.buff_id);
			ItemBuff started = new ItemBuff();
			started.buff_id = r.buff_id;
			started.item_id = r.item_id;
			started.end_time = World.Now + uint.Parse(item["item_duration"]);
			buffs.Add(started);

			CsInfo rsp = reply(CmdID.RspAddBuff);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_add_buff = new CmdRspAddBuff();
			rsp.ext_info1.rsp_add_buff.item_info = used;
			rsp.ext_info1.rsp_add_buff.source_change_info = sources(p);
			rsp.ext_info1.rsp_add_buff.item_buff = started;
			return rsp;
		}

		/// <summary>
		/// Uses a VIP point item: its item_param1 points are added and the VIP level follows them
		/// (conf_viprank_c's points beside conf_vipfunc_c's levels). Refused when the player holds none.
		/// </summary>
		private CsInfo reqAddVipPoints(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqAddVipPoints r = req.ext_info1 != null ? req.ext_info1.req_add_vip_points : null;
			Dictionary<string, string> item = r == null ? null : Conf.Row("items_c", "ItemsData", "item_id", r.item_id);
			if (p == null || item == null)
			{
				return reply(CmdID.RspAddVipPoints, ResultCode.INVALID_REQUEST);
			}
			if (p.ItemCount(r.item_id) <= 0)
			{
				return reply(CmdID.RspAddVipPoints, ResultCode.NOT_ENOUGH_ITEMS);
			}
			DBVipInfo vip = p.UserData.vip_info;
			vip.points += uint.Parse(item["item_param1"]);
			List<Dictionary<string, string>> ranks = Conf.Rows("conf_viprank_c", "Conf_VIPRank");
			List<Dictionary<string, string>> levels = Conf.Rows("conf_vipfunc_c", "Conf_VIPFunc");
			for (int i = 0; i < ranks.Count && i < levels.Count; i++)
			{
				if (uint.Parse(ranks[i]["viprank_point"]) <= vip.points)
				{
					vip.vip_level = Math.Max(vip.vip_level, int.Parse(levels[i]["vipfunc_rank"]));
				}
			}
			CsInfo rsp = reply(CmdID.RspAddVipPoints);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_add_vip_points = new CmdRspAddVipPoints();
			rsp.ext_info1.rsp_add_vip_points.item_info = p.AddItem(r.item_id, -1);
			rsp.ext_info1.rsp_add_vip_points.vip_info = vip;
			rsp.ext_info1.rsp_add_vip_points.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Uses a VIP time item: VIP runs item_param1 seconds longer, or from now if it had run out.
		/// Refused when the player holds none.
		/// </summary>
		private CsInfo reqVipOn(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqVipOn r = req.ext_info1 != null ? req.ext_info1.req_vip_on : null;
			Dictionary<string, string> item = r == null ? null : Conf.Row("items_c", "ItemsData", "item_id", r.item_id);
			if (p == null || item == null)
			{
				return reply(CmdID.RspVipOn, ResultCode.INVALID_REQUEST);
			}
			if (p.ItemCount(r.item_id) <= 0)
			{
				return reply(CmdID.RspVipOn, ResultCode.NOT_ENOUGH_ITEMS);
			}
			DBVipInfo vip = p.UserData.vip_info;
			if (vip.begin_time + vip.total_time <= World.Now)
			{
				vip.begin_time = (int)World.Now;
				vip.total_time = 0;
			}
			vip.total_time += uint.Parse(item["item_param1"]);
			CsInfo rsp = reply(CmdID.RspVipOn);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_vip_on = new CmdRspVipOn();
			rsp.ext_info1.rsp_vip_on.item_info = p.AddItem(r.item_id, -1);
			rsp.ext_info1.rsp_vip_on.vip_info = vip;
			rsp.ext_info1.rsp_vip_on.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// The VIP state, asked when the client sees the VIP time run out; then it is off (total
		/// time 0).
		/// </summary>
		private CsInfo reqGetVipInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null)
			{
				return reply(CmdID.RspGetVipInfo, ResultCode.INVALID_REQUEST);
			}
			DBVipInfo vip = p.UserData.vip_info;
			if (vip.begin_time + vip.total_time <= World.Now)
			{
				vip.total_time = 0;
			}
			CsInfo rsp = reply(CmdID.RspGetVipInfo);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_vip_info = new CmdRspGetVipInfo();
			rsp.ext_info1.rsp_get_vip_info.vip_info = vip;
			rsp.ext_info1.rsp_get_vip_info.source_change_info = sources(p);
			return rsp;
		}

		/// <summary>
		/// Moves the city to target_position, or with no target to a free tile of its kingdom picked at
		/// random, for one item_id (1 teleport, 2 random teleport, 3 new player's teleport, which
		/// also makes the target's kingdom its home) or, with none held, for that item's store price in
		/// gems. Refused when the tile holds a city or the gems are too few.
		/// </summary>
		private CsInfo reqMove(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqMove r = req.req_move;
			if (p == null || r == null)
			{
				return reply(CmdID.RspMove, ResultCode.INVALID_REQUEST);
			}
			Position from = p.BaseInfo.city_position;
			Position to = r.target_position;
			if (to == null)
			{
				to = new Position { k = from.k, x = from.x, y = from.y };
				_world.FreeTile(to);
			}
			else if (to.x < 0 || to.y < 0 || to.x >= KINGDOM_SIZE || to.y >= KINGDOM_SIZE || _world.CityAt(to) != null)
			{
				return reply(CmdID.RspMove, ResultCode.INVALID_REQUEST);
			}
			if (!useOrBuy(p, r.item_id))
			{
				return reply(CmdID.RspMove, ResultCode.NOT_ENOUGH_CASH);
			}
			p.BaseInfo.city_position = new Position();
			p.BaseInfo.city_position.k = to.k;
			p.BaseInfo.city_position.x = to.x;
			p.BaseInfo.city_position.y = to.y;
			if (r.item_id == 3)
			{
				p.BaseInfo.base_k = to.k;
			}
			CsInfo rsp = reply(CmdID.RspMove);
			rsp.rsp_move = new CmdRspMove();
			rsp.rsp_move.from_position = from;
			rsp.rsp_move.target_position = p.BaseInfo.city_position;
			rsp.rsp_move.item_id = r.item_id;
			rsp.rsp_move.item_num = p.ItemCount(r.item_id);
			rsp.rsp_move.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Takes one of an item from the bag or, with none held, the item's store price in gems
		/// (conf_goods_c); false, with nothing taken, when the gems are too few.
		/// </summary>
		private bool useOrBuy(Player p, int itemId)
		{
			if (p.ItemCount(itemId) > 0)
			{
				p.AddItem(itemId, -1);
				return true;
			}
			Dictionary<string, string> goods = Conf.Rows("conf_goods_c", "Conf_Goods").Find(g => g["goods_itemid"] == itemId.ToString());
			Cost cost = new Cost();
			cost.cash = goods == null ? 0 : int.Parse(goods["goods_price"]);
			return goods != null && p.Pay(cost);
		}

		/// <summary>
		/// Keeps an award in the world where the world holds such things (bag items, gems, resources, the
		/// forge's cores, parts, gems and materials); other kinds are only told to the client.
		/// </summary>
		private static void giveAward(Player p, AwardInfo award)
		{
			if (award.type == AwardType.AWARD_ITEM)
			{
				p.AddItem(award.id, award.param);
			}
			else if (award.type == AwardType.AWARD_CASH)
			{
				p.BaseInfo.cash += award.param;
			}
			else if (award.type == AwardType.AWARD_SOURCE)
			{
				// id is the resource (1-5), param the amount.
				ulong n = (ulong)award.param;
				p.Give(new Cost { source1 = award.id == 1 ? n : 0, source2 = award.id == 2 ? n : 0, source3 = award.id == 3 ? n : 0, source4 = award.id == 4 ? n : 0, source5 = award.id == 5 ? n : 0 });
			}
			else if (award.type == AwardType.AWARD_COREPARTS)
			{
				p.AddForgeItem(1, award.id, award.param);
			}
			else if (award.type == AwardType.AWARD_PARTS)
			{
				p.AddForgeItem(2, award.id, award.param);
			}
			else if (award.type == AwardType.AWARD_GEM)
			{
				p.AddForgeItem(3, award.id, award.param);
			}
			else if (award.type == AwardType.AWARD_MATERIAL)
			{
				p.AddForgeItem(4, award.id, award.param);
			}
		}

		/// <summary>
		/// The client's own conf tables (src/Resources/conf, copied beside the program), read as rows
		/// of column texts.
		/// </summary>
		private static class Conf
		{
			private static readonly Dictionary<string, List<Dictionary<string, string>>> s_tables = new Dictionary<string, List<Dictionary<string, string>>>();

			public static List<Dictionary<string, string>> Rows(string table, string row)
			{
				lock (s_tables)
				{
					List<Dictionary<string, string>> rows;
					if (!s_tables.TryGetValue(table, out rows))
					{
						rows = new List<Dictionary<string, string>>();
						XDocument doc = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "conf", table + ".xml"));
						foreach (XElement e in doc.Root.Elements(row))
						{
							Dictionary<string, string> cells = new Dictionary<string, string>();
							foreach (XElement cell in e.Elements())
							{
								cells[cell.Name.LocalName] = cell.Value;
							}
							rows.Add(cells);
						}
						s_tables[table] = rows;
					}
					return rows;
				}
			}

			/// <summary>
			/// The row whose column key holds id, or null.
			/// </summary>
			public static Dictionary<string, string> Row(string table, string row, string key, int id)
			{
				string text = id.ToString();
				return Rows(table, row).Find(cells => cells.ContainsKey(key) && cells[key] == text);
			}
		}
	}
}
