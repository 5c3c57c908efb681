// Stand-in for the game's server: the server gifts the world offers a player.
using System.Collections.Generic;
using data;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>
		/// The awards of each server gift waiting in sys_reward.reward_list, by gift id.
		/// </summary>
		public readonly Dictionary<int, List<AwardInfo>> ServerGifts = new Dictionary<int, List<AwardInfo>>();
	}

	public partial class World
	{
		/// <summary>
		/// Offers the player a server gift (an id of conf_pushgift_c) holding awards, open from now on
		/// with no end; the client learns of it from its heartbeat or its next login.
		/// </summary>
		public void GiveServerGift(Player p, int id, params AwardInfo[] awards)
		{
			lock (this)
			{
				DBSysRewardInfo gift = new DBSysRewardInfo();
				gift.id = id;
				gift.gift_time = Now;
				p.UserData.sys_reward.reward_list.Add(gift);
				p.ServerGifts[id] = new List<AwardInfo>(awards);
			}
		}
	}
}
