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
		private readonly List<EventInfo> _events = new List<EventInfo>();
		private readonly List<EventBaseInfo> _eventTimes = new List<EventBaseInfo>();

		/// <summary>
		/// The events running now (one a type): when each runs, and its rules and rewards.
		/// </summary>
		public List<EventBaseInfo> EventTimes
		{
			get
			{
				lock (this)
				{
					return new List<EventBaseInfo>(_eventTimes);
				}
			}
		}

		public EventInfo FindEvent(int type)
		{
			lock (this)
			{
				return _events.Find(e => e.type == type);
			}
		}

		/// <summary>
		/// Starts an event of info.type (data.EventConst) now for seconds, replacing one of that type.
		/// </summary>
		public void StartEvent(EventInfo info, uint seconds)
		{
			lock (this)
			{
				_events.RemoveAll(e => e.type == info.type);
				_eventTimes.RemoveAll(e => e.type == info.type);
				_events.Add(info);
				EventBaseInfo time = new EventBaseInfo();
				time.type = info.type;
				time.begin_time = Now;
				time.total_time = seconds;
				time.status = (int)EventConst.EventStatusBeginDone;
				_eventTimes.Add(time);
			}
		}

		/// <summary>
		/// The points a player has in a running event.
		/// </summary>
		public void SetEventPoints(Player p, int type, int points)
		{
			lock (this)
			{
				EventInfo info = _events.Find(e => e.type == type);
				EventBaseInfo time = _eventTimes.Find(e => e.type == type);
				List<OnceEventInfo> mine = p.UserData.event_info.event_info;
				mine.RemoveAll(e => e.event_type == type);
				OnceEventInfo once = new OnceEventInfo();
				once.save_flag = 1;
				once.event_type = type;
				once.event_id = info.event_id;
				once.end_time = (int)(time.begin_time + time.total_time);
				once.point = points;
				mine.Add(once);
			}
		}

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
