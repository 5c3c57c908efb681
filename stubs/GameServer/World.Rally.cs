// Stand-in for the game's server: the titles, the Miracle and its garrison of each kingdom.
using System.Collections.Generic;
using data;

namespace GameServer
{
	public partial class World
	{
		/// <summary>
		/// The personal titles (conf_honor_c) of each kingdom: who holds which (TitleInfo.own is the
		/// holder's uin).
		/// </summary>
		public readonly Dictionary<int, List<TitleInfo>> Titles = new Dictionary<int, List<TitleInfo>>();

		/// <summary>
		/// The titles of kingdom k, an empty list at first.
		/// </summary>
		public List<TitleInfo> KingdomTitles(int k)
		{
			lock (this)
			{
				List<TitleInfo> titles;
				if (!Titles.TryGetValue(k, out titles))
				{
					titles = new List<TitleInfo>();
					Titles[k] = titles;
				}
				return titles;
			}
		}

		/// <summary>
		/// The armies garrisoned in the Miracle of each kingdom.
		/// </summary>
		public readonly Dictionary<int, List<ArmyInfo>> Garrisons = new Dictionary<int, List<ArmyInfo>>();

		/// <summary>
		/// The garrison of kingdom k's Miracle, empty at first.
		/// </summary>
		public List<ArmyInfo> MiracleGarrison(int k)
		{
			lock (this)
			{
				List<ArmyInfo> armies;
				if (!Garrisons.TryGetValue(k, out armies))
				{
					armies = new List<ArmyInfo>();
					Garrisons[k] = armies;
				}
				return armies;
			}
		}

		/// <summary>
		/// The Miracle of each kingdom as its map shows it: phase, holder and prisoners.
		/// </summary>
		public readonly Dictionary<int, MapCenterNode> Miracles = new Dictionary<int, MapCenterNode>();

		/// <summary>
		/// The Miracle of kingdom k, at the centre of its map, held by none at first.
		/// </summary>
		public MapCenterNode Miracle(int k)
		{
			lock (this)
			{
				MapCenterNode miracle;
				if (!Miracles.TryGetValue(k, out miracle))
				{
					miracle = new MapCenterNode();
					miracle.position = new Position { k = k, x = GameRequests.MIRACLE_X, y = GameRequests.MIRACLE_Y };
					Miracles[k] = miracle;
				}
				return miracle;
			}
		}
	}
}
