// Stand-in for the game's server: one player account and its city data, as the world keeps it.
using data;

namespace GameServer
{
	/// <summary>
	/// An account of the world: login name, password, login type (0 game account or guest, 1 Facebook),
	/// uin, the mail set by ReqChangeAccoutInfo, and the CUserData sent as rsp_login.home_user_data.
	/// A guest has an empty password; registering binds a name and a password to the same player.
	/// </summary>
	public partial class Player
	{
		public string LoginName;
		public string Password = string.Empty;
		public int Type;
		public int Uin;
		public string Mail = string.Empty;
		public CUserData UserData;

		public DBBaseInfo BaseInfo
		{
			get { return UserData.base_info; }
		}

		/// <summary>
		/// The alliance this player is in, 0 for none (no request answered yet makes one).
		/// </summary>
		public int UnionId
		{
			get { return UserData.union_user_info.union_id; }
		}
	}
}
