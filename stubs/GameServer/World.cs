// Stand-in for the game's server: the world it keeps in memory.
using System;
using System.Collections.Generic;
using chat;

namespace GameServer
{
	/// <summary>
	/// Everything the stand-in remembers: players by login name (and by uin) and the chat lines of
	/// each channel. Request handlers change it while holding lock(world); the methods here take the
	/// same lock, so tests may call them while the server runs. Nothing is saved to disk.
	/// </summary>
	public partial class World
	{
		public const int FIRST_UIN = 10001;

		private readonly Dictionary<string, Player> _players = new Dictionary<string, Player>();
		private readonly Dictionary<int, Player> _playersByUin = new Dictionary<int, Player>();
		private readonly Dictionary<string, List<ChatInfo>> _chatLines = new Dictionary<string, List<ChatInfo>>();
		private int _nextUin = FIRST_UIN;

		/// <summary>
		/// Seconds since 1970 (UTC), the clock of every time field the stand-in sends.
		/// </summary>
		public static uint Now
		{
			get { return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
		}

		/// <summary>
		/// A copy of the players by login name.
		/// </summary>
		public Dictionary<string, Player> Players
		{
			get
			{
				lock (this)
				{
					return new Dictionary<string, Player>(_players);
				}
			}
		}

		public Player FindPlayer(string loginName)
		{
			lock (this)
			{
				Player p;
				return loginName != null && _players.TryGetValue(loginName, out p) ? p : null;
			}
		}

		public Player FindPlayer(int uin)
		{
			lock (this)
			{
				Player p;
				return _playersByUin.TryGetValue(uin, out p) ? p : null;
			}
		}

		/// <summary>
		/// Makes a player with the starting city (StartingCity) under a new uin, on a free tile with
		/// resource tiles and a monster beside it (PlaceAround); null if the name is taken.
		/// </summary>
		public Player CreatePlayer(string loginName, string password, int type, int deviceType = 0, string language = "")
		{
			lock (this)
			{
				if (_players.ContainsKey(loginName))
				{
					return null;
				}
				Player p = new Player();
				p.LoginName = loginName;
				p.Password = password ?? string.Empty;
				p.Type = type;
				p.Uin = _nextUin++;
				p.UserData = StartingCity.Create(p.Uin, loginName, deviceType, language ?? string.Empty, Now);
				// A city standing on the starting tile sends the new one to a free tile, as a move does.
				FreeTile(p.BaseInfo.city_position);
				PlaceAround(p.BaseInfo.city_position);
				_players[loginName] = p;
				_playersByUin[p.Uin] = p;
				return p;
			}
		}

		/// <summary>
		/// Files the player under a new login name; false if another player has that name.
		/// </summary>
		public bool Rename(Player p, string loginName)
		{
			lock (this)
			{
				Player other;
				if (_players.TryGetValue(loginName, out other) && other != p)
				{
					return false;
				}
				_players.Remove(p.LoginName);
				p.LoginName = loginName;
				_players[loginName] = p;
				return true;
			}
		}

		/// <summary>
		/// The lines said in one chat channel, oldest first; a line's inst_id is its place in this
		/// list counted from 1. chatType 1 is a kingdom's world chat (channel = kingdom k), 2 an
		/// alliance's chat (channel = union id).
		/// </summary>
		public List<ChatInfo> ChatLines(int chatType, int channel)
		{
			lock (this)
			{
				string key = chatType + ":" + channel;
				List<ChatInfo> lines;
				if (!_chatLines.TryGetValue(key, out lines))
				{
					lines = new List<ChatInfo>();
					_chatLines[key] = lines;
				}
				return lines;
			}
		}
	}
}
