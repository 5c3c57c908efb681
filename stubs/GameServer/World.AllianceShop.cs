// Stand-in for the game's server: the alliances' shops (stock, wanted marks, purchase history).
using System.Collections.Generic;
using data;

namespace GameServer
{
	/// <summary>
	/// An alliance's shop stock and the members who want each item are its DBUnionData.store_info
	/// (one entry an item, kept once made); its purchase history is kept here by alliance.
	/// </summary>
	public partial class World
	{
		private readonly Dictionary<int, List<UnionStoreHistory>> _shopHistory = new Dictionary<int, List<UnionStoreHistory>>();

		/// <summary>
		/// The alliance's shop entry of item itemId, made with no stock if there is none.
		/// </summary>
		public DBUnionStoreInfo ShopEntry(DBUnionData u, int itemId)
		{
			lock (this)
			{
				DBUnionStoreInfo entry = u.store_info.Find(s => s.item_info.item_id == itemId);
				if (entry == null)
				{
					entry = new DBUnionStoreInfo();
					entry.item_info = new DBItemInfo();
					entry.item_info.item_id = itemId;
					u.store_info.Add(entry);
				}
				return entry;
			}
		}

		/// <summary>
		/// What the members of the alliance bought in its shop, oldest first.
		/// </summary>
		public List<UnionStoreHistory> ShopHistory(DBUnionData u)
		{
			lock (this)
			{
				List<UnionStoreHistory> history;
				if (!_shopHistory.TryGetValue(u.union_id, out history))
				{
					_shopHistory[u.union_id] = history = new List<UnionStoreHistory>();
				}
				return history;
			}
		}
	}
}
