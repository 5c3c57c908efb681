// Stand-in for the game's server: what the alliances' activities leave in the world (help requests,
// message boards, muted speakers, gift boxes).
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	/// <summary>
	/// An alliance's help requests are its DBUnionData.help_list (numbered from help_base_inst), its
	/// muted players and alliances its refuse_member and refuse_union; its message board is kept
	/// here, counted by speak_num. Its gift boxes are its union_gift_list; what each member did with
	/// them (opened, cleared) is kept here by player.
	/// </summary>
	public partial class World
	{
		private readonly Dictionary<int, List<UnionSpeakInfo>> _boards = new Dictionary<int, List<UnionSpeakInfo>>();
		private int _nextSpeakId = 1;
		private readonly Dictionary<int, List<AwardInfo>> _giftAwards = new Dictionary<int, List<AwardInfo>>();
		private readonly Dictionary<int, List<DBUnionUserGift>> _giftHistory = new Dictionary<int, List<DBUnionUserGift>>();
		private int _nextGiftId = 1;

		/// <summary>
		/// Raised when an alliance is given a gift box (the online members then hear of it).
		/// </summary>
		public event Action<DBUnionData, DBUnionGift> AllianceGiftAdded;

		/// <summary>
		/// Gives the alliance a gift box of type (conf alliancegifts_c) holding awards, as the server
		/// does when a member buys a pack; each member may open it once within a day.
		/// </summary>
		public DBUnionGift GiveAllianceGift(DBUnionData u, int type, params AwardInfo[] awards)
		{
			DBUnionGift gift = new DBUnionGift();
			lock (this)
			{
				gift.inst_id = _nextGiftId++;
				gift.create_time = Now;
				gift.type = type;
				u.union_gift_list.Add(gift);
				_giftAwards[gift.inst_id] = new List<AwardInfo>(awards);
			}
			if (AllianceGiftAdded != null)
			{
				AllianceGiftAdded(u, gift);
			}
			return gift;
		}

		/// <summary>
		/// The player's record of the alliance's gift boxes it opened or cleared.
		/// </summary>
		public List<DBUnionUserGift> GiftHistory(Player p)
		{
			lock (this)
			{
				List<DBUnionUserGift> history;
				if (!_giftHistory.TryGetValue(p.Uin, out history))
				{
					_giftHistory[p.Uin] = history = new List<DBUnionUserGift>();
				}
				return history;
			}
		}

		/// <summary>
		/// The player opens the alliance's gift box inst: its record with the awards, or null if there
		/// is no such box, it is a day old, or the player opened or cleared it already.
		/// </summary>
		public DBUnionUserGift OpenGift(DBUnionData u, Player p, int inst)
		{
			lock (this)
			{
				DBUnionGift gift = u.union_gift_list.Find(g => g.inst_id == inst);
				List<DBUnionUserGift> history = GiftHistory(p);
				if (gift == null || Now - gift.create_time >= 86400 || history.Exists(h => h.inst == inst))
				{
					return null;
				}
				DBUnionUserGift opened = new DBUnionUserGift();
				opened.inst = inst;
				opened.type = gift.type;
				opened.award_list.AddRange(_giftAwards[inst]);
				history.Add(opened);
				p.UserData.union_user_info.union_gift.Add(inst);
				return opened;
			}
		}

		/// <summary>
		/// The player clears the alliance's gift box inst from its list; false if there is no such box.
		/// </summary>
		public bool ClearGift(DBUnionData u, Player p, int inst)
		{
			lock (this)
			{
				DBUnionGift gift = u.union_gift_list.Find(g => g.inst_id == inst);
				if (gift == null)
				{
					return false;
				}
				List<DBUnionUserGift> history = GiftHistory(p);
				DBUnionUserGift record = history.Find(h => h.inst == inst);
				if (record == null)
				{
					record = new DBUnionUserGift();
					record.inst = inst;
					record.type = gift.type;
					history.Add(record);
				}
				record.clear_flag = 1;
				return true;
			}
		}

		/// <summary>
		/// Puts the player's request for help with its timer (type, id) on the alliance's list.
		/// </summary>
		public UnionHelpInfo AddHelp(DBUnionData u, Player p, int type, int id, int maxNum)
		{
			lock (this)
			{
				UnionHelpInfo help = new UnionHelpInfo();
				help.inst = ++u.help_base_inst;
				help.uin = p.Uin;
				help.type = type;
				help.id = id;
				help.max_num = maxNum;
				u.help_list.Add(help);
				return help;
			}
		}

		/// <summary>
		/// The player helps the request numbered inst once: null if there is none, it is the player's
		/// own, or the player helped it already. A request helped by its most members leaves the list.
		/// </summary>
		public UnionHelpInfo Help(DBUnionData u, Player p, int inst)
		{
			lock (this)
			{
				UnionHelpInfo help = u.help_list.Find(h => h.inst == inst);
				if (help == null || help.uin == p.Uin || help.uin_list.Contains(p.Uin))
				{
					return null;
				}
				help.uin_list.Add(p.Uin);
				if (help.uin_list.Count >= help.max_num)
				{
					u.help_list.Remove(help);
				}
				return help;
			}
		}

		/// <summary>
		/// A copy of the alliance's message board, oldest first.
		/// </summary>
		public List<UnionSpeakInfo> Comments(DBUnionData u)
		{
			lock (this)
			{
				List<UnionSpeakInfo> board;
				return _boards.TryGetValue(u.union_id, out board) ? new List<UnionSpeakInfo>(board) : new List<UnionSpeakInfo>();
			}
		}

		/// <summary>
		/// Posts the player's message (signed with its alliance from, if any) on the alliance's board.
		/// </summary>
		public UnionSpeakInfo AddComment(DBUnionData u, Player p, DBUnionData from, string text)
		{
			lock (this)
			{
				UnionSpeakInfo said = new UnionSpeakInfo();
				said.inst_id = _nextSpeakId++;
				said.user_id = p.Uin;
				said.user_name = p.BaseInfo.user_name;
				said.user_pic = p.BaseInfo.user_pic;
				said.speak_time = Now;
				said.desc = text;
				if (from != null)
				{
					said.union_id = from.union_id;
					said.union_name = from.union_name;
					said.union_nick = from.union_nick;
					said.union_pic = from.union_pic;
				}
				List<UnionSpeakInfo> board;
				if (!_boards.TryGetValue(u.union_id, out board))
				{
					_boards[u.union_id] = board = new List<UnionSpeakInfo>();
				}
				board.Add(said);
				u.speak_num = board.Count;
				return said;
			}
		}

		/// <summary>
		/// Mutes in the alliance's chat the alliance (type 1) or the player (any other type) id, or
		/// unmutes it if muted.
		/// </summary>
		public void ToggleMute(DBUnionData u, int type, int id)
		{
			lock (this)
			{
				List<int> muted = type == 1 ? u.refuse_union : u.refuse_member;
				if (!muted.Remove(id))
				{
					muted.Add(id);
				}
			}
		}
	}
}
