// Stand-in for the game's server: the server gifts the world offers a player.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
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
		private readonly Dictionary<string, string> _published = new Dictionary<string, string>();

		/// <summary>
		/// A file the world publishes on the HTTP port (an ended event's results), or null.
		/// </summary>
		public string Published(string path)
		{
			lock (this)
			{
				string text;
				return _published.TryGetValue(path, out text) ? text : null;
			}
		}

		/// <summary>
		/// Ends the event of type: its players, best first by points, each with the reward of their
		/// rank's section, are published as the history file the client fetches for the hour (types
		/// 3, 4) or the day (types 1, 2, the kingdom's event in the starting kingdom) the event began
		/// in, in the server's local time.
		/// </summary>
		public void EndEvent(int type)
		{
			lock (this)
			{
				EventInfo info = _events.Find(e => e.type == type);
				EventBaseInfo time = _eventTimes.Find(e => e.type == type);
				List<Player> players = new List<Player>(_players.Values);
				players.RemoveAll(p => !p.UserData.event_info.event_info.Exists(e => e.event_type == type && e.event_id == info.event_id));
				players.Sort((a, b) => points(b, type) - points(a, type));
				XElement person = new XElement("PersonData", new XElement("section", "1_99"));
				for (int i = 0; i < players.Count; i++)
				{
					Player p = players[i];
					DBUnionData alliance = FindAlliance(p.UnionId);
					person.Add(new XElement("Person",
						new XElement("GiftID", rankGift(info, i + 1)),
						new XElement("KingdomID", p.BaseInfo.base_k),
						new XElement("UnionNick", alliance == null ? string.Empty : alliance.union_nick),
						new XElement("UserName", p.BaseInfo.user_name)));
				}
				XElement history = new XElement("EventHistory",
					new XElement("EventInfo", new XElement("Type", type), new XElement("BeginTime", time.begin_time), new XElement("EndTime", Now)),
					person);
				DateTime began = DateTimeOffset.FromUnixTimeSeconds(time.begin_time).LocalDateTime;
				string name = type + "_" + (type == 1 ? StartingCity.KINGDOM + "_" : "") + (type <= 2 ? began.ToString("yyyyMMdd") : began.ToString("yyyyMMddHH"));
				_published["event/history/" + name + ".xml"] = new XDocument(new XDeclaration("1.0", "utf-8", null), history).ToString();
				_events.Remove(info);
				_eventTimes.Remove(time);
			}
		}

		/// <summary>
		/// An alliance event counts each member's points in the member list, and their sum as the
		/// alliance's own points.
		/// </summary>
		private void allianceEventPoints(DBUnionData alliance, Player p, OnceEventInfo once)
		{
			DBUnionUser member = alliance.user_list.Find(m => m.user_id == p.Uin);
			member.event_info.RemoveAll(e => e.event_type == once.event_type);
			member.event_info.Add(new DBUserEventInfo { event_type = once.event_type, end_time = once.end_time, point = once.point });
			if (alliance.event_info == null)
			{
				alliance.event_info = new GameEventInfo();
			}
			alliance.event_info.event_info.RemoveAll(e => e.event_type == once.event_type);
			OnceEventInfo total = new OnceEventInfo { save_flag = 2, event_type = once.event_type, event_id = once.event_id, end_time = once.end_time };
			foreach (DBUnionUser m in alliance.user_list)
			{
				DBUserEventInfo e = m.event_info.Find(x => x.event_type == once.event_type);
				total.point += e == null ? 0 : e.point;
			}
			alliance.event_info.event_info.Add(total);
		}

		private static int points(Player p, int type)
		{
			return p.UserData.event_info.event_info.Find(e => e.event_type == type).point;
		}

		// The reward of the personal rank section holding rank, 0 for none.
		private static int rankGift(EventInfo info, int rank)
		{
			PersonEventInfo person = info.person_event_info;
			for (int i = 0; person != null && i < person.rank_section.Count && i < person.rank_gift.Count; i++)
			{
				if (person.rank_section[i].min <= rank && rank <= person.rank_section[i].max)
				{
					return person.rank_gift[i];
				}
			}
			return 0;
		}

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
		/// Starts an event of info.type (data.EventConst) at begin (now when 0) for seconds, replacing
		/// one of that type.
		/// </summary>
		public void StartEvent(EventInfo info, uint seconds, uint begin = 0)
		{
			lock (this)
			{
				_events.RemoveAll(e => e.type == info.type);
				_eventTimes.RemoveAll(e => e.type == info.type);
				_events.Add(info);
				EventBaseInfo time = new EventBaseInfo();
				time.type = info.type;
				time.begin_time = begin == 0 ? Now : begin;
				time.total_time = seconds;
				time.status = (int)EventConst.EventStatusBeginDone;
				_eventTimes.Add(time);
			}
		}

		/// <summary>
		/// The points a player has in a running event (and, for an alliance event, in its alliance).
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
				DBUnionData alliance = FindAlliance(p.UnionId);
				if (type == (int)EventConst.EventTypeAlliance && alliance != null)
				{
					allianceEventPoints(alliance, p, once);
				}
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
