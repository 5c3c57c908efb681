// Stand-in for the game's server: the world map's kingdoms and what stands on their tiles.
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// What a resource tile the world places beside a new city holds, and the conf_commonmonster_c
		/// row (its first) of the monster placed there.
		/// </summary>
		const int TILE_AMOUNT = 50000;
		const int FIRST_MONSTER = 1;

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

		/// <summary>
		/// Beside a new city at pos: a level-1 resource tile of each kind conf_commonres_c lists and a
		/// monster of conf_commonmonster_c's first row, each on a free tile.
		/// </summary>
		void PlaceAround(Position pos)
		{
			foreach (BattleSourceVO kind in BattleSourceConfProxy.instance.dic.Values)
			{
				PlaceSource(NearFreeTile(pos), kind.type, 1, TILE_AMOUNT);
			}
			MonsterVO monster = MonsterProxy.instance.getMonsterVOByID(FIRST_MONSTER);
			PlaceMonster(NearFreeTile(pos), monster.id, monster.name, monster.hp);
		}

		/// <summary>
		/// The first tile of pos's kingdom with no city, resource tile, camp or monster on it, walking
		/// out ring by ring from three steps around pos.
		/// </summary>
		Position NearFreeTile(Position pos)
		{
			for (int d = 3; ; d++)
			{
				for (int dx = -d; dx <= d; dx++)
				{
					for (int dy = -d; dy <= d; dy++)
					{
						Position at = new Position { k = pos.k, x = pos.x + dx, y = pos.y + dy };
						if (Math.Max(Math.Abs(dx), Math.Abs(dy)) == d && at.x >= 0 && at.y >= 0 && at.x < GameRequests.KINGDOM_SIZE
							&& at.y < GameRequests.KINGDOM_SIZE && CityAt(at) == null && SourceAt(at) == null && CampAt(at) == null && MonsterAt(at) == null)
						{
							return at;
						}
					}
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
