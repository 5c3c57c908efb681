/*
 * Holds global settings: map grid sizes, feature switches, version strings, server endpoints,
 * content URLs, and store and support links. Most values are const or readonly; IP, CHAT_IP,
 * SOURCE_URL, STANDARD_RESOLUTION and isDebugingBuild can be reassigned at runtime.
 */
using UnityEngine;

public class GameConfig
{
	#region 大地图信息
	public const int KINGDOM_NUM_W = 16;//地图单元格个数 - 宽
	public const int KINGDOM_NUM_H = 16;
	#endregion
	
	#region 小地图信息
	public const int CITY_NUM_W = 512;//地图单元格个数 - 宽
	public const int CITY_NUM_H = 512;
	
	public const float CITY_TILE_SIZE = 1;//格子尺寸
	#endregion
	/// <summary>
	/// Cell size of the 16 by 16 kingdom grid, compared with 1 for the 512 by 512 city grid.
	/// </summary>
	public const float KINGDOM_TILE_SIZE = 4;
	public const int TARGET_FRAMERATE = 31;
	public static readonly string appVer = "1.0.4";
	public static readonly string sourceVer = "1.0.5";
	public static readonly bool diableGM = true;
	public static readonly bool enableTuto = true;
	public static readonly bool autoLoginEnable = true;
	public static readonly bool enableMusic = true;

	public static readonly bool loadObbEnable = true;

	public static readonly bool needUnlockOutterTile = true;
	public static readonly bool autoChooseServer = true;
	public static string IP = "203.0.113.10";
	public static readonly int PORT = 9527;

	public static string CHAT_IP = "203.0.113.10";
	public static readonly int CHAT_PORT = 9528;

	public static string SOURCE_URL = "http://cdn.game.example/tgame/";

	/// <summary>
	/// Each URL property is rebuilt from SOURCE_URL on every read, so changing SOURCE_URL redirects
	/// all four; this one appends purchase/.
	/// </summary>
	public static string PURCHASE_CONF_URL {
		get {
			return SOURCE_URL + "purchase/";
		}
	}

	public static string EVENT_HISTORY_URL {
		get {
			return SOURCE_URL + "event/history/";
		}
	}

	public static string NOTICE_URL {
		get {
			return SOURCE_URL + "notice/";
		}
	}

	public static string SERVER_CONF_URL {
		get {
			return SOURCE_URL + "server_config.xml";
		}
	}

	public static Vector2 STANDARD_RESOLUTION = new Vector2 (720, 1280);

	public static readonly string regain_pwd_url = "http://www.support.example/";

	public static readonly string googleplay_url = "https://play.google.com/store/apps/details?id=com.valsato.eof";

	public static readonly string appstore_url = "www.apple.com";

	public static readonly string support_email = "help@support.example";

	public static readonly string support_url = "http://www.support.example/";

	/// <summary>
	/// When true, InitConfig logs its load timings.
	/// </summary>
	public static bool isDebugingBuild = true;
	
}
