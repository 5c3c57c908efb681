// Stand-in for the game's server: the running timers of a player's city, shared by every area.
using System.Collections.Generic;
using data;

namespace GameServer
{
	/// <summary>
	/// What starting a timer took from the city (resources source1..source5 and gems), given back when
	/// the timer is cancelled.
	/// </summary>
	public class Cost
	{
		public ulong source1;
		public ulong source2;
		public ulong source3;
		public ulong source4;
		public ulong source5;
		public int cash;
	}

	public partial class Player
	{
		/// <summary>
		/// The cost of each running timer, by progress_inst.
		/// </summary>
		public readonly Dictionary<int, Cost> TimerCosts = new Dictionary<int, Cost>();

		/// <summary>
		/// Starts a timer in progress_info (what the client's ProgressService reads) and keeps its cost
		/// for a cancel. param is the client's own ProgressInfo.param for that kind of timer.
		/// </summary>
		public ProgressInfo StartTimer(ProgressType type, uint seconds, string param, Cost cost)
		{
			DBProgress timers = UserData.progress_info;
			ProgressInfo p = new ProgressInfo();
			p.progress_inst = ++timers.base_inst;
			p.type = type;
			p.begin = World.Now;
			p.totaltime = seconds;
			p.param = param;
			timers.progress_info.Add(p);
			TimerCosts[p.progress_inst] = cost ?? new Cost();
			return p;
		}

		public ProgressInfo FindTimer(int progressInst)
		{
			return UserData.progress_info.progress_info.Find(p => p.progress_inst == progressInst);
		}

		/// <summary>
		/// Ends a timer (finished, sped to its end, or cancelled); returns its cost, or null if none runs.
		/// </summary>
		public Cost EndTimer(int progressInst)
		{
			ProgressInfo p = FindTimer(progressInst);
			if (p == null)
			{
				return null;
			}
			UserData.progress_info.progress_info.Remove(p);
			Cost cost;
			TimerCosts.TryGetValue(progressInst, out cost);
			TimerCosts.Remove(progressInst);
			return cost ?? new Cost();
		}

		/// <summary>
		/// Takes cost from the city; false, with nothing taken, when the city has too little.
		/// </summary>
		public bool Pay(Cost cost)
		{
			DBBaseInfo b = BaseInfo;
			if (b.source1 < cost.source1 || b.source2 < cost.source2 || b.source3 < cost.source3
				|| b.source4 < cost.source4 || b.source5 < cost.source5 || b.cash < cost.cash)
			{
				return false;
			}
			Give(cost, -1);
			return true;
		}

		/// <summary>
		/// Adds cost to the city, times sign (-1 takes it).
		/// </summary>
		public void Give(Cost cost, int sign = 1)
		{
			DBBaseInfo b = BaseInfo;
			b.source1 = (ulong)((long)b.source1 + sign * (long)cost.source1);
			b.source2 = (ulong)((long)b.source2 + sign * (long)cost.source2);
			b.source3 = (ulong)((long)b.source3 + sign * (long)cost.source3);
			b.source4 = (ulong)((long)b.source4 + sign * (long)cost.source4);
			b.source5 = (ulong)((long)b.source5 + sign * (long)cost.source5);
			b.cash += sign * cost.cash;
		}

		/// <summary>
		/// Adds count of an item to the bag (a negative count takes them); returns the item's entry.
		/// </summary>
		public DBItemInfo AddItem(int itemId, int count)
		{
			List<DBItemInfo> bag = UserData.pack_info.item_list;
			DBItemInfo item = bag.Find(i => i.item_id == itemId);
			if (item == null)
			{
				item = new DBItemInfo();
				item.item_id = itemId;
				bag.Add(item);
			}
			item.item_num += count;
			return item;
		}

		public int ItemCount(int itemId)
		{
			DBItemInfo item = UserData.pack_info.item_list.Find(i => i.item_id == itemId);
			return item == null ? 0 : item.item_num;
		}
	}
}
