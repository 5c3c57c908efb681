// Stand-in for the game's server: the world map's kingdoms and what stands on their tiles.
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// The resource tiles, camps and monsters standing on the map.
		/// </summary>
		public readonly List<MapSouceNode> Sources = new List<MapSouceNode>();
		public readonly List<MapCampNode> Camps = new List<MapCampNode>();
		public readonly List<MapMonsterNode> Monsters = new List<MapMonsterNode>();

		/// <summary>
		/// The kingdoms with a city in them, in order.
		/// </summary>
		public SortedSet<int> Kingdoms
		{
			get
			{
				lock (this)
				{
					SortedSet<int> ks = new SortedSet<int>();
					foreach (Player p in Players.Values)
					{
						ks.Add(p.BaseInfo.city_position.k);
					}
					return ks;
				}
			}
		}

		/// <summary>
		/// How many cities stand in kingdom k.
		/// </summary>
		public int PlayersIn(int k)
		{
			lock (this)
			{
				int n = 0;
				foreach (Player p in Players.Values)
				{
					if (p.BaseInfo.city_position.k == k)
					{
						n++;
					}
				}
				return n;
			}
		}

		/// <summary>
		/// The objects of list standing in the zone area (zone = (y / size) * perRow + x / size).
		/// </summary>
		public List<T> MapObjects<T>(List<T> list, AreaPosition area, int size, int perRow, Func<T, Position> at)
		{
			lock (this)
			{
				return list.FindAll(o => at(o).k == area.k && (at(o).y / size) * perRow + at(o).x / size == area.areaid);
			}
		}

		/// <summary>
		/// The player whose city stands at pos, or null.
		/// </summary>
		public Player CityAt(Position pos)
		{
			lock (this)
			{
				foreach (Player p in Players.Values)
				{
					if (SamePlace(p.BaseInfo.city_position, pos))
					{
						return p;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Moves pos to a tile of its kingdom picked at random, as long as a city stands on it.
		/// </summary>
		public void FreeTile(Position pos)
		{
			lock (this)
			{
				while (CityAt(pos) != null)
				{
					pos.x = Random.Shared.Next(GameRequests.KINGDOM_SIZE);
					pos.y = Random.Shared.Next(GameRequests.KINGDOM_SIZE);
				}
			}
		}

		public MapSouceNode SourceAt(Position pos)
		{
			lock (this)
			{
				return Sources.Find(s => SamePlace(s.position, pos));
			}
		}

		public MapCampNode CampAt(Position pos)
		{
			lock (this)
			{
				return Camps.Find(c => SamePlace(c.position, pos));
			}
		}

		public MapMonsterNode MonsterAt(Position pos)
		{
			lock (this)
			{
				return Monsters.Find(m => SamePlace(m.position, pos));
			}
		}

		/// <summary>
		/// Puts a resource tile of type (conf_commonres_c) and level holding amount at pos, or a
		/// monster of conf_commonmonster_c row resId, unless one stands there already.
		/// </summary>
		public MapSouceNode PlaceSource(Position pos, int type, int level, int amount)
		{
			lock (this)
			{
				MapSouceNode s = Sources.Find(o => SamePlace(o.position, pos));
				if (s == null)
				{
					s = new MapSouceNode();
					s.position = pos;
					s.type = type;
					s.level = level;
					s.leftnum = amount;
					Sources.Add(s);
				}
				return s;
			}
		}

		public MapMonsterNode PlaceMonster(Position pos, int resId, string name, int hp)
		{
			lock (this)
			{
				MapMonsterNode m = MonsterAt(pos);
				if (m == null)
				{
					m = new MapMonsterNode();
					m.position = pos;
					m.res_id = resId;
					m.name = name;
					m.lefthp = hp;
					m.dispear_time = (uint)Now + 3600;
					Monsters.Add(m);
				}
				return m;
			}
		}

		/// <summary>
		/// Whether a and b are the same tile of the same kingdom.
		/// </summary>
		public static bool SamePlace(Position a, Position b)
		{
			return a != null && b != null && a.k == b.k && a.x == b.x && a.y == b.y;
		}
	}
}
