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

		partial void addItemAnswers()
		{
			_answers[CmdID.ReqBuyItem] = reqBuyItem;
			_answers[CmdID.ReqUseItem] = reqUseItem;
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
			foreach (string show in conf["item_show"].Split('|'))
			{
				string[] parts = show.Split('_');
				if (parts.Length == 3)
				{
					AwardInfo award = new AwardInfo();
					// item_show counts its kinds one above AwardType (ShowItemSubRender: 1 an item, 12 a
					// core, 13 a part, 14 a material, 15 a gem).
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
		/// Keeps an award in the world where the world holds such things (bag items, gems); other
		/// kinds are only told to the client.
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
			else if (award.type >= AwardType.AWARD_COREPARTS && award.type <= AwardType.AWARD_GEM)
			{
				// The forge bag's kinds (ForgeItemInfo.item_type): core 1, part 2, gem 3, material 4.
				p.AddForgeItem(award.type == AwardType.AWARD_GEM ? 3 : award.type == AwardType.AWARD_MATERIAL ? 4 : award.type - AwardType.AWARD_ARTICLE, award.id, award.param);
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
