// Stand-in for the game's server: a player's forge bag (cores, parts, gems, materials, equipment).
using System.Collections.Generic;
using data;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>
		/// Gems an exchange of a locked core or part costs (conf_config_c equippart_change_cash).
		/// </summary>
		public const int SWAP_CASH = 50;

		/// <summary>
		/// How many of a core (type 1), part (2), gem (3) or material (4) the bag holds, locked ones too.
		/// </summary>
		public int ForgeCount(int type, int id)
		{
			ForgeInfo f = UserData.forge_info;
			switch (type)
			{
				case 1:
					CorePartsInfo core = f.core_part.Find(i => i.cp_uid == id) ?? f.core_part_lock.Find(i => i.cp_uid == id);
					return core == null ? 0 : core.cp_num;
				case 2:
					SparePartsInfo part = f.spare_part.Find(i => i.sp_uid == id) ?? f.spare_part_lock.Find(i => i.sp_uid == id);
					return part == null ? 0 : part.sp_num;
				default:
					GemOrMaterialInfo gm = (type == 3 ? f.gem : f.material).Find(i => i.gm_uid == id);
					return gm == null ? 0 : gm.gm_num;
			}
		}

		/// <summary>
		/// Adds count of a forge item (a negative count takes them; none left removes it) and returns
		/// it as the client's ForgeService.SetItem reads it: its new absolute count.
		/// </summary>
		public ForgeItemInfo AddForgeItem(int type, int id, int count)
		{
			ForgeInfo f = UserData.forge_info;
			int left = ForgeCount(type, id) + count;
			switch (type)
			{
				case 1:
					f.core_part.RemoveAll(i => i.cp_uid == id && left <= 0);
					f.core_part_lock.RemoveAll(i => i.cp_uid == id && left <= 0);
					CorePartsInfo core = f.core_part.Find(i => i.cp_uid == id) ?? f.core_part_lock.Find(i => i.cp_uid == id);
					if (core == null && left > 0)
					{
						core = new CorePartsInfo();
						core.cp_uid = id;
						core.cp_pro_date = (int)World.Now;
						f.core_part.Add(core);
					}
					if (core != null)
					{
						core.cp_num = left;
					}
					break;
				case 2:
					f.spare_part.RemoveAll(i => i.sp_uid == id && left <= 0);
					f.spare_part_lock.RemoveAll(i => i.sp_uid == id && left <= 0);
					SparePartsInfo part = f.spare_part.Find(i => i.sp_uid == id) ?? f.spare_part_lock.Find(i => i.sp_uid == id);
					if (part == null && left > 0)
					{
						part = new SparePartsInfo();
						part.sp_uid = id;
						part.sp_pro_date = (int)World.Now;
						f.spare_part.Add(part);
					}
					if (part != null)
					{
						part.sp_num = left;
					}
					break;
				default:
					List<GemOrMaterialInfo> bag = type == 3 ? f.gem : f.material;
					bag.RemoveAll(i => i.gm_uid == id && left <= 0);
					GemOrMaterialInfo gm = bag.Find(i => i.gm_uid == id);
					if (gm == null && left > 0)
					{
						gm = new GemOrMaterialInfo();
						gm.gm_uid = id;
						bag.Add(gm);
					}
					if (gm != null)
					{
						gm.gm_num = left;
					}
					break;
			}
			ForgeItemInfo item = new ForgeItemInfo();
			item.item_type = type;
			item.item_info = new DBItemInfo();
			item.item_info.item_id = id;
			item.item_info.item_num = System.Math.Max(left, 0);
			return item;
		}

		/// <summary>
		/// Swaps the locked core or part dstId with the unlocked srcId for SWAP_CASH gems; false, with
		/// nothing changed, when either is missing or the gems are too few.
		/// </summary>
		public bool SwapForgeItems(int type, int srcId, int dstId)
		{
			ForgeInfo f = UserData.forge_info;
			Cost cost = new Cost();
			cost.cash = SWAP_CASH;
			if (type == 1)
			{
				CorePartsInfo src = f.core_part.Find(i => i.cp_uid == srcId);
				CorePartsInfo dst = f.core_part_lock.Find(i => i.cp_uid == dstId);
				if (src == null || dst == null || !Pay(cost))
				{
					return false;
				}
				f.core_part.Remove(src);
				f.core_part_lock.Remove(dst);
				f.core_part.Add(dst);
				f.core_part_lock.Add(src);
				return true;
			}
			SparePartsInfo srcPart = f.spare_part.Find(i => i.sp_uid == srcId);
			SparePartsInfo dstPart = f.spare_part_lock.Find(i => i.sp_uid == dstId);
			if (srcPart == null || dstPart == null || !Pay(cost))
			{
				return false;
			}
			f.spare_part.Remove(srcPart);
			f.spare_part_lock.Remove(dstPart);
			f.spare_part.Add(dstPart);
			f.spare_part_lock.Add(srcPart);
			return true;
		}

		/// <summary>
		/// The equipment art_tab in the bag, or null.
		/// </summary>
		public ArticleInfo FindArticle(int artTab)
		{
			return UserData.forge_info.article.Find(a => a.art_tab == artTab);
		}

		public ProgressInfo ForgingTimer()
		{
			return UserData.progress_info.progress_info.Find(t => t.type == ProgressType.ForgingProgress);
		}

		/// <summary>
		/// Ends a forging timer that has run out: the equipment waiting in forging_art goes to the bag.
		/// </summary>
		public void FinishForging()
		{
			ProgressInfo t = ForgingTimer();
			ForgeInfo f = UserData.forge_info;
			if (t == null || (long)World.Now - t.begin + t.speedtime < t.totaltime)
			{
				return;
			}
			EndTimer(t.progress_inst);
			if (f.forging_art != null)
			{
				f.article.Add(f.forging_art);
				f.forging_art = null;
			}
		}
	}
}
