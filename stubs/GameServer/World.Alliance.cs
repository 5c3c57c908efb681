// Stand-in for the game's server: the alliances the world keeps.
using System.Collections.Generic;
using data;

namespace GameServer
{
	/// <summary>
	/// The alliances of the world, each kept as the DBUnionData the client reads as union_data (members
	/// with their rank, applicants in join_id_list, invited players in invite_id_list). A player's own
	/// side (union_id, the alliances it applied to or was invited by) is its union_user_info.
	/// </summary>
	public partial class World
	{
		public const int FIRST_UNION_ID = 1;
		/// <summary>
		/// Member ranks (DBUnionUser.user_level): the leader is 5, a new member 1.
		/// </summary>
		public const int LEADER_LEVEL = 5;
		public const int MEMBER_LEVEL = 1;

		private readonly Dictionary<int, DBUnionData> _unions = new Dictionary<int, DBUnionData>();
		private int _nextUnionId = FIRST_UNION_ID;

		/// <summary>
		/// A copy of the alliances, oldest first.
		/// </summary>
		public List<DBUnionData> Alliances
		{
			get
			{
				lock (this)
				{
					return new List<DBUnionData>(_unions.Values);
				}
			}
		}

		public DBUnionData FindAlliance(int unionId)
		{
			lock (this)
			{
				DBUnionData u;
				return _unions.TryGetValue(unionId, out u) ? u : null;
			}
		}

		/// <summary>
		/// The alliance with this name (type 1) or tag (type 2), any case; null if none.
		/// </summary>
		public DBUnionData FindAlliance(string name, int type)
		{
			lock (this)
			{
				foreach (DBUnionData u in _unions.Values)
				{
					if (string.Equals(type == 2 ? u.union_nick : u.union_name, name, System.StringComparison.OrdinalIgnoreCase))
					{
						return u;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Makes an alliance in the leader's kingdom with the leader as its only member.
		/// </summary>
		public DBUnionData CreateAlliance(Player leader, string name, string nick, int word = 0, int pic = 1, string notice = "")
		{
			lock (this)
			{
				DBUnionData u = new DBUnionData();
				u.union_id = _nextUnionId++;
				u.union_name = name;
				u.union_nick = nick;
				u.union_boss = leader.Uin;
				u.word = word;
				u.union_pic = pic;
				u.notice = notice ?? string.Empty;
				u.desc = string.Empty;
				u.union_k = leader.BaseInfo.base_k;
				u.union_count = new UnionCount();
				_unions[u.union_id] = u;
				AddMember(u, leader, LEADER_LEVEL);
				return u;
			}
		}

		/// <summary>
		/// Puts the player into the alliance at rank level: its applications and invitations end, and
		/// the alliance forgets it as an applicant or invitee.
		/// </summary>
		public DBUnionUser AddMember(DBUnionData u, Player p, int level = MEMBER_LEVEL)
		{
			lock (this)
			{
				DBUnionUserData mine = p.UserData.union_user_info;
				foreach (DBUnionData other in _unions.Values)
				{
					other.join_id_list.Remove(p.Uin);
					other.invite_id_list.Remove(p.Uin);
				}
				mine.join_union.Clear();
				mine.invite_union.Clear();
				mine.union_id = u.union_id;
				p.BaseInfo.union_join_flag = 1;
				DBUnionUser m = new DBUnionUser();
				m.user_id = p.Uin;
				m.user_level = level;
				m.score = (int)p.UserData.city_count.city_score;
				m.kill_num = (int)p.UserData.hero_count.army_destroy;
				u.user_list.Add(m);
				return m;
			}
		}

		/// <summary>
		/// The member entry of uin in the alliance, null if not a member.
		/// </summary>
		public DBUnionUser FindMember(DBUnionData u, int uin)
		{
			lock (this)
			{
				return u.user_list.Find(m => m.user_id == uin);
			}
		}

		/// <summary>
		/// Takes the player out of its alliance (leaving or kicked).
		/// </summary>
		public void RemoveMember(DBUnionData u, Player p)
		{
			lock (this)
			{
				u.user_list.RemoveAll(m => m.user_id == p.Uin);
				p.UserData.union_user_info.union_id = 0;
			}
		}

		/// <summary>
		/// Ends the alliance: every member is out of it, and no one is applying to or invited by it.
		/// </summary>
		public void DisbandAlliance(DBUnionData u)
		{
			lock (this)
			{
				foreach (DBUnionUser m in u.user_list)
				{
					Player p = FindPlayer(m.user_id);
					if (p != null)
					{
						p.UserData.union_user_info.union_id = 0;
					}
				}
				foreach (Player p in _playersByUin.Values)
				{
					p.UserData.union_user_info.join_union.Remove(u.union_id);
					p.UserData.union_user_info.invite_union.Remove(u.union_id);
				}
				u.user_list.Clear();
				_unions.Remove(u.union_id);
			}
		}
	}
}
