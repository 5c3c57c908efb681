// Stand-in for the game's server: the refusal codes it sends in CsInfo.result.

namespace GameServer
{
	/// <summary>
	/// CsInfo.result values the stand-in sends; 0 is success. 1 and 2 are the client's own
	/// ServerErrorCode values (back to ReconnectingScene, "logged out") and are never used for a
	/// refusal. conf/conf_errortips_c holds a text for each code below (see /work/brief/CITY.md).
	/// </summary>
	public static class ResultCode
	{
		public const int OK = 0;
		public const int WRONG_PASSWORD = 3;
		public const int NO_SUCH_ACCOUNT = 4;
		public const int NAME_TAKEN = 5;
		public const int INVALID_REQUEST = 6;
		public const int NOT_ENOUGH_RESOURCES = 7;
		public const int NOT_ENOUGH_CASH = 8;
		public const int NOT_ENOUGH_ITEMS = 9;
	}
}
