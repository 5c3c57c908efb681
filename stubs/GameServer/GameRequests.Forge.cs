// Stand-in for the game's server: the answers of the forge and of hero equipment (jobs #36-#38, #45-#49).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// ForgeItemInfo.item_type and ArticleInfo.art_type as the client's ForgeService reads them.
		/// </summary>
		private const int CORE = 1;
		private const int PART = 2;
		private const int GEM = 3;
		private const int MATERIAL = 4;
		private const int CORE_EQUIPMENT = 1;
		private const int DESIGN_EQUIPMENT = 2;
		/// <summary>
		/// CmdReqForgeInfo.forge_id (1 a core with parts, 2 a blueprint with materials) and forge_type.
		/// </summary>
		private const int FORGE_INSTANT = 1;
		/// <summary>
		/// A combine takes four of the source for each new item (ForgeService.Compose).
		/// </summary>
		private const int COMBINE_RATE = 4;

		partial void addForgeAnswers()
		{
			_answers[CmdID.ReqGetForgeInfo] = reqGetForgeInfo;
			_answers[CmdID.ReqForgeInfo] = reqForgeInfo;
			_answers[CmdID.ReqCombineInfo] = reqCombineInfo;
			_answers[CmdID.ReqSwapInfo] = reqSwapInfo;
			_answers[CmdID.ReqDiscardInfo] = reqDiscardInfo;
			_answers[CmdID.ReqInventoryUnlockInfo] = reqInventoryUnlockInfo;
			_answers[CmdID.ReqEquit] = reqEquit;
			_answers[CmdID.ReqEmbedInfo] = reqEmbedInfo;
			_answers[CmdID.ReqRemoveGemInfo] = reqRemoveGemInfo;
			_answers[CmdID.ReqBreakItemInfo] = reqBreakItemInfo;
		}

		/// <summary>
		/// The whole forge bag; a forging timer that has run out first puts its equipment in the bag.
		/// </summary>
		private CsInfo reqGetForgeInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			if (p == null)
			{
				return reply(CmdID.RspGetForgeInfo, ResultCode.INVALID_REQUEST);
			}
			p.FinishForging();
			CsInfo rsp = reply(CmdID.RspGetForgeInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_forge_info = new CmdRspGetForgeInfo();
			rsp.ext_info.rsp_get_forge_info.forge_info = p.UserData.forge_info;
			return rsp;
		}

		/// <summary>
		/// Forges a core with its parts (forge_id 1) or a blueprint with its materials (forge_id 2):
		/// takes the items, then gems (instant) or resource 5 (timed). Instant equipment goes to the bag
		/// at once; timed equipment waits as forging_art under a ForgingProgress timer.
		/// </summary>
		private CsInfo reqForgeInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqForgeInfo r = req.ext_info != null ? req.ext_info.req_forge_info : null;
			if (p == null || r == null || r.item_info.Count == 0 || (r.forge_type != FORGE_INSTANT && p.ForgingTimer() != null))
			{
				return reply(CmdID.RspForgeInfo, ResultCode.INVALID_REQUEST);
			}
			Dictionary<long, int> used = new Dictionary<long, int>();
			foreach (ForgeItemInfo i in r.item_info)
			{
				long key = ((long)i.item_type << 32) | (uint)i.item_info.item_id;
				int n;
				used.TryGetValue(key, out n);
				used[key] = n + i.item_info.item_num;
			}
			foreach (KeyValuePair<long, int> u in used)
			{
				if (p.ForgeCount((int)(u.Key >> 32), (int)u.Key) < u.Value)
				{
					return reply(CmdID.RspForgeInfo, ResultCode.INVALID_REQUEST);
				}
			}
			// What it is made of stays with the equipment, and comes back when it is broken.
			ArticleInfo art = new ArticleInfo();
			art.art_type = r.forge_id == CORE_EQUIPMENT ? CORE_EQUIPMENT : DESIGN_EQUIPMENT;
			art.art_uid = r.forge_id == CORE_EQUIPMENT ? r.item_info[0].item_info.item_id : design(r.forged_item_type, art.buf_status_info);
			art.forge_item_info.AddRange(r.item_info);
			Cost cost = new Cost();
			if (art.art_uid == 0)
			{
				return reply(CmdID.RspForgeInfo, ResultCode.INVALID_REQUEST);
			}
			if (r.forge_type == FORGE_INSTANT)
			{
				cost.cash = r.cash;
			}
			else
			{
				cost.source5 = (ulong)r.sliver_coin;
			}
			if (!p.Pay(cost))
			{
				return reply(CmdID.RspForgeInfo, ResultCode.INVALID_REQUEST);
			}

			CmdRspForgeInfo f = new CmdRspForgeInfo();
			f.forge_id = r.forge_id;
			foreach (KeyValuePair<long, int> u in used)
			{
				f.item_info.Add(p.AddForgeItem((int)(u.Key >> 32), (int)u.Key, -u.Value));
			}
			art.art_tab = ++p.UserData.forge_info.article_tab;
			art.art_level = 1;
			f.forging_art = art;
			if (r.forge_type == FORGE_INSTANT)
			{
				p.UserData.forge_info.article.Add(art);
			}
			else
			{
				p.UserData.forge_info.forging_art = art;
				f.pro_info = p.StartTimer(ProgressType.ForgingProgress, (uint)r.forge_time, string.Empty, cost);
			}
			f.cash = p.BaseInfo.cash;
			f.sc_info = sources(p);
			CsInfo rsp = reply(CmdID.RspForgeInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_forge_info = f;
			return rsp;
		}

		/// <summary>
		/// The equipment a blueprint of class cls makes (its first row in equipdesign_c, the lowest
		/// grade), with the bonuses that row gives; 0 if there is none.
		/// </summary>
		private static int design(int cls, List<BufStatusInfo> bonuses)
		{
			XDocument doc = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "conf", "equipdesign_c.xml"));
			foreach (XElement row in doc.Root.Elements())
			{
				if ((int)row.Element("equipdesign_class") != cls)
				{
					continue;
				}
				string[] func = ((string)row.Element("equipdesign_func")).Split('|');
				string[] param1 = ((string)row.Element("equipdesign_param1")).Split('|');
				string[] param2 = ((string)row.Element("equipdesign_param2")).Split('|');
				for (int i = 0; i < func.Length; i++)
				{
					BufStatusInfo b = new BufStatusInfo();
					b.func = int.Parse(func[i]);
					b.value = int.Parse(param1[i]);
					b.func_param = int.Parse(param2[i]);
					bonuses.Add(b);
				}
				return (int)row.Element("equipdesign_id");
			}
			return 0;
		}

		/// <summary>
		/// Combines four of the source for each item asked into the next grade; refused when the bag
		/// holds too few.
		/// </summary>
		private CsInfo reqCombineInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqCombineInfo r = req.ext_info != null ? req.ext_info.req_combine_info : null;
			if (p == null || r == null || r.src_item_info == null || r.com_dst_info == null)
			{
				return reply(CmdID.RspCombineInfo, ResultCode.INVALID_REQUEST);
			}
			int type = r.com_dst_info.item_type;
			int made = r.com_dst_info.item_info.item_num;
			if (made <= 0 || p.ForgeCount(type, r.src_item_info.item_id) < made * COMBINE_RATE)
			{
				return reply(CmdID.RspCombineInfo, ResultCode.INVALID_REQUEST);
			}
			CmdRspCombineInfo ci = new CmdRspCombineInfo();
			ci.src_item_info = p.AddForgeItem(type, r.src_item_info.item_id, -made * COMBINE_RATE).item_info;
			ci.dst_item_info = p.AddForgeItem(type, r.com_dst_info.item_info.item_id, made);
			CsInfo rsp = reply(CmdID.RspCombineInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_combine_info = ci;
			return rsp;
		}

		/// <summary>
		/// Swaps a locked core or part (dst) with an unlocked one (src) for gems
		/// (param equippart_change_cash, read by the client).
		/// </summary>
		private CsInfo reqSwapInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqSwapInfo r = req.ext_info != null ? req.ext_info.req_swap_info : null;
			if (p == null || r == null || !p.SwapForgeItems(r.item_type, r.src_item_id, r.dst_item_id))
			{
				return reply(CmdID.RspSwapInfo, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspSwapInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_swap_info = new CmdRspSwapInfo();
			rsp.ext_info.rsp_swap_info.item_type = r.item_type;
			rsp.ext_info.rsp_swap_info.src_item_id = r.src_item_id;
			rsp.ext_info.rsp_swap_info.dst_item_id = r.dst_item_id;
			rsp.ext_info.rsp_swap_info.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Throws away item_num of a core or part; the reply carries the count left.
		/// </summary>
		private CsInfo reqDiscardInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqDiscardInfo r = req.ext_info != null ? req.ext_info.req_discard_info : null;
			if (p == null || r == null || r.item_info == null || r.item_info.item_num <= 0
				|| p.ForgeCount(r.item_type, r.item_info.item_id) < r.item_info.item_num)
			{
				return reply(CmdID.RspDiscardInfo, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspDiscardInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_discard_info = new CmdRspDiscardInfo();
			rsp.ext_info.rsp_discard_info.item_type = r.item_type;
			rsp.ext_info.rsp_discard_info.item_info = p.AddForgeItem(r.item_type, r.item_info.item_id, -r.item_info.item_num).item_info;
			return rsp;
		}

		/// <summary>
		/// One more equipment slot for the gems the client priced (inventory_unlock_cash times level).
		/// </summary>
		private CsInfo reqInventoryUnlockInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqInventoryUnlockInfo r = req.ext_info != null ? req.ext_info.req_inventory_unlock_info : null;
			Cost cost = new Cost();
			cost.cash = r != null ? r.cash : 0;
			if (p == null || r == null || !p.Pay(cost))
			{
				return reply(CmdID.RspInventoryUnlockInfo, ResultCode.INVALID_REQUEST);
			}
			ArticleTabsInfo tabs = p.UserData.forge_info.art_tabs_info;
			tabs.inventory_level++;
			tabs.inventroy_tabs_num++;
			CsInfo rsp = reply(CmdID.RspInventoryUnlockInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_inventory_unlock_info = new CmdRspInventoryUnlockInfo();
			rsp.ext_info.rsp_inventory_unlock_info.art_tabs_info = tabs;
			rsp.ext_info.rsp_inventory_unlock_info.cash = p.BaseInfo.cash;
			return rsp;
		}

		/// <summary>
		/// Puts the equipment article_inst on the hero at slot pos, or takes it off when it is already
		/// there; another piece in that slot comes off first.
		/// </summary>
		private CsInfo reqEquit(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqEquit r = req.ext_info != null ? req.ext_info.req_equit : null;
			ArticleInfo art = p != null && r != null ? p.FindArticle(r.article_inst) : null;
			if (art == null || p.UserData.hero_info.hero_id == 0)
			{
				return reply(CmdID.RspEquit, ResultCode.INVALID_REQUEST);
			}
			List<DBHeroEquipItem> worn = p.UserData.hero_info.equip_list_;
			DBHeroEquipItem old = worn.Find(e => e.pos == r.pos);
			CmdRspEquit e2 = new CmdRspEquit();
			if (old != null)
			{
				worn.Remove(old);
				e2.take_off_article = p.FindArticle(old.art_tab);
			}
			if (old == null || old.art_tab != r.article_inst)
			{
				worn.RemoveAll(e => e.art_tab == r.article_inst);
				DBHeroEquipItem item = new DBHeroEquipItem();
				item.pos = r.pos;
				item.art_tab = art.art_tab;
				item.type = art.art_type;
				item.id = art.art_uid;
				worn.Add(item);
				e2.equit_info = item;
			}
			e2.hero_change_info = p.UserData.hero_change_info;
			e2.source_change_info = sources(p);
			CsInfo rsp = reply(CmdID.RspEquit);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_equit = e2;
			return rsp;
		}

		/// <summary>
		/// Sets a gem from the bag into a socket of the equipment embed_item_id (its art_tab).
		/// </summary>
		private CsInfo reqEmbedInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqEmbedInfo r = req.ext_info != null ? req.ext_info.req_embed_info : null;
			ArticleInfo art = p != null && r != null ? p.FindArticle(r.embed_item_id) : null;
			if (art == null || r.embed_gem_info.Count == 0)
			{
				return reply(CmdID.RspEmbedInfo, ResultCode.INVALID_REQUEST);
			}
			foreach (EmbedGemInfo g in r.embed_gem_info)
			{
				if (p.ForgeCount(GEM, g.gem_id) < 1 || art.embed_gem_info.Exists(e => e.gem_pos == g.gem_pos))
				{
					return reply(CmdID.RspEmbedInfo, ResultCode.INVALID_REQUEST);
				}
			}
			foreach (EmbedGemInfo g in r.embed_gem_info)
			{
				p.AddForgeItem(GEM, g.gem_id, -1);
				art.embed_gem_info.Add(g);
			}
			CsInfo rsp = reply(CmdID.RspEmbedInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_embed_info = new CmdRspEmbedInfo();
			rsp.ext_info.rsp_embed_info.articleInfo = art;
			rsp.ext_info.rsp_embed_info.hero_change_info = p.UserData.hero_change_info;
			return rsp;
		}

		/// <summary>
		/// Takes the gem at gem_pos out of the equipment remove_item_id back to the bag, using one gem
		/// saver item (gem_saver_id) when the player chose one.
		/// </summary>
		private CsInfo reqRemoveGemInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqRemoveGemInfo r = req.ext_info != null ? req.ext_info.req_remove_gem_info : null;
			ArticleInfo art = p != null && r != null && r.embed_gem_info != null ? p.FindArticle(r.remove_item_id) : null;
			EmbedGemInfo set = art != null ? art.embed_gem_info.Find(e => e.gem_pos == r.embed_gem_info.gem_pos) : null;
			if (set == null || (r.gem_saver_id != 0 && p.ItemCount(r.gem_saver_id) < 1))
			{
				return reply(CmdID.RspRemovedGemInfo, ResultCode.INVALID_REQUEST);
			}
			art.embed_gem_info.Remove(set);
			CmdRspRemovedGemInfo g = new CmdRspRemovedGemInfo();
			g.articleInfo = art;
			g.gem_saver_info = r.gem_saver_id != 0 ? p.AddItem(r.gem_saver_id, -1) : new DBItemInfo();
			g.gem_info = new GemOrMaterialInfo();
			g.gem_info.gm_uid = set.gem_id;
			g.gem_info.gm_num = p.AddForgeItem(GEM, set.gem_id, 1).item_info.item_num;
			g.cash = p.BaseInfo.cash;
			g.hero_change_info = p.UserData.hero_change_info;
			CsInfo rsp = reply(CmdID.RspRemovedGemInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_remove_gem_info = g;
			return rsp;
		}

		/// <summary>
		/// Breaks the equipment break_item_id (its art_tab) into what it was forged from
		/// (forge_item_info); the reply lists each with its new count. The hero takes it off.
		/// </summary>
		private CsInfo reqBreakItemInfo(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBreakItemInfo r = req.ext_info != null ? req.ext_info.req_break_item_info : null;
			ArticleInfo art = p != null && r != null ? p.FindArticle(r.break_item_id) : null;
			if (art == null || art.forge_item_info.Count == 0)
			{
				return reply(CmdID.RspBreakItemInfo, ResultCode.INVALID_REQUEST);
			}
			p.UserData.forge_info.article.Remove(art);
			p.UserData.hero_info.equip_list_.RemoveAll(e => e.art_tab == art.art_tab);
			CmdRspBreakItemInfo b = new CmdRspBreakItemInfo();
			b.break_item_id = art.art_tab;
			foreach (ForgeItemInfo i in art.forge_item_info)
			{
				b.item_info.Add(p.AddForgeItem(i.item_type, i.item_info.item_id, i.item_info.item_num));
			}
			CsInfo rsp = reply(CmdID.RspBreakItemInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_break_item_info = b;
			return rsp;
		}
	}
}
