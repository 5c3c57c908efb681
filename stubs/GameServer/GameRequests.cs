// Stand-in for the game's server: the answers on the game port.
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using data;

namespace GameServer
{
	/// <summary>
	/// Answers the CsInfo requests of the game port, each with the reply its client handler reads,
	/// filled from the request and the world. A request not handled here is logged and gets no reply.
	/// Each area's answers stand in a file of their own (GameRequests.Area.cs), which adds them to
	/// _answers from its add*Answers part.
	/// </summary>
	internal partial class GameRequests
	{
		/// <summary>
		/// A world-map zone is 32 by 32 tiles, 16 zones a row in a 512-tile kingdom (ReqMapInfoManager).
		/// </summary>
		private const int ZONE_SIZE = 32;
		private const int ZONES_PER_ROW = 16;
		/// <summary>
		/// The login type of a Facebook account (data.LoginType.FB); 0 is a game account or guest.
		/// </summary>
		private const int FB_LOGIN = (int)LoginType.FB;

		private readonly World _world;
		private readonly Dictionary<CmdID, Func<FrameConnection, CsInfo, CsInfo>> _answers = new Dictionary<CmdID, Func<FrameConnection, CsInfo, CsInfo>>();
		// The game connection of each logged-in uin, and the notices waiting to be sent to them.
		private readonly Dictionary<int, FrameConnection> _online = new Dictionary<int, FrameConnection>();
		private readonly List<KeyValuePair<int, CsInfo>> _notices = new List<KeyValuePair<int, CsInfo>>();

		public GameRequests(World world)
		{
			_world = world;
			addBuildingAnswers();
			addCityAnswers();
			addResearchAnswers();
			addHeroAnswers();
			addForgeAnswers();
			addItemAnswers();
			addQuestAnswers();
			addAllianceAnswers();
			addAllianceActivityAnswers();
			addAllianceShopAnswers();
			addWorldAnswers();
			addRallyAnswers();
			addMailAnswers();
			addEventAnswers();
			addReinforceAnswers();
		}

		partial void addBuildingAnswers();
		partial void addCityAnswers();
		partial void addResearchAnswers();
		partial void addHeroAnswers();
		partial void addForgeAnswers();
		partial void addItemAnswers();
		partial void addQuestAnswers();
		partial void addAllianceAnswers();
		partial void addAllianceActivityAnswers();
		partial void addAllianceShopAnswers();
		partial void addWorldAnswers();
		partial void addRallyAnswers();
		partial void addMailAnswers();
		partial void addEventAnswers();
		partial void addReinforceAnswers();

		/// <summary>
		/// Sends info to the player uin, if online, after the reply being made (a server-side notice,
		/// transaction id 0). Called while holding lock(_world).
		/// </summary>
		private void notice(int uin, CsInfo info)
		{
			_notices.Add(new KeyValuePair<int, CsInfo>(uin, info));
		}

		/// <summary>
		/// Runs action under lock(_world) after seconds (a march arriving, a timer ending), then sends
		/// the notices it made.
		/// </summary>
		private void later(double seconds, Action action)
		{
			System.Threading.Timer timer = null;
			timer = new System.Threading.Timer(_ =>
			{
				lock (_world)
				{
					action();
				}
				sendNotices();
				timer.Dispose();
			}, null, TimeSpan.FromSeconds(seconds), System.Threading.Timeout.InfiniteTimeSpan);
		}

		/// <summary>
		/// The city's resources and scores as the client's HandleSourceChangeInfoCommand reads them
		/// (absolute values, not changes).
		/// </summary>
		private static SourceChangeInfo sources(Player p)
		{
			DBBaseInfo b = p.BaseInfo;
			CityCount c = p.UserData.city_count;
			SourceChangeInfo s = new SourceChangeInfo();
			s.source1 = b.source1;
			s.source2 = b.source2;
			s.source3 = b.source3;
			s.source4 = b.source4;
			s.source5 = b.source5;
			s.source1_charge_time = b.source1_charge_time;
			s.source2_charge_time = b.source2_charge_time;
			s.source3_charge_time = b.source3_charge_time;
			s.source4_charge_time = b.source4_charge_time;
			s.source5_charge_time = b.source5_charge_time;
			s.source1_recover = c.source1_recover;
			s.source2_recover = c.source2_recover;
			s.source3_recover = c.source3_recover;
			s.source4_recover = c.source4_recover;
			s.source5_recover = c.source5_recover;
			s.source1_max = c.source1_max;
			s.source2_max = c.source2_max;
			s.source3_max = c.source3_max;
			s.source4_max = c.source4_max;
			s.source5_max = c.source5_max;
			s.source1_recover_from = c.source1_recover_from;
			s.source2_recover_from = c.source2_recover_from;
			s.source3_recover_from = c.source3_recover_from;
			s.source4_recover_from = c.source4_recover_from;
			s.source5_recover_from = c.source5_recover_from;
			s.city_cap = c.city_cap;
			s.upkeep = c.upkeep;
			s.city_score = c.city_score;
			s.army_score = c.army_score;
			s.building_score = c.building_score;
			s.defence_score = c.defence_score;
			s.hero_score = c.hero_score;
			s.mission_score = c.mission_score;
			s.reseach_score = c.reseach_score;
			return s;
		}

		/// <summary>
		/// Gives a player resources, gems and items (item id, count, ...) as the server's own
		/// rewards do, and tells the client (RspCityStatusChange, RspNoticeCashOrGoodsUpdate).
		/// </summary>
		public void Grant(int uin, Cost cost, params int[] items)
		{
			lock (_world)
			{
				Player p = _world.FindPlayer(uin);
				p.Give(cost);
				CsInfo goods = reply(CmdID.RspNoticeCashOrGoodsUpdate);
				goods.ext_info = new CsExtInfo();
				goods.ext_info.rsp_notice_cash_or_goods_update = new CmdRspNoticeCashOrGoodsUpdate();
				goods.ext_info.rsp_notice_cash_or_goods_update.cash = p.BaseInfo.cash;
				for (int i = 0; i + 1 < items.Length; i += 2)
				{
					DBItemInfo item = p.AddItem(items[i], items[i + 1]);
					goods.ext_info.rsp_notice_cash_or_goods_update.item_list.Add(item);
				}
				CsInfo city = reply(CmdID.RspCityStatusChange);
				city.ext_info = new CsExtInfo();
				city.ext_info.rsp_city_status_change = new CmdRspCityStatusChange();
				city.ext_info.rsp_city_status_change.uin = uin;
				city.ext_info.rsp_city_status_change.source_change_info = sources(p);
				notice(uin, city);
				notice(uin, goods);
			}
			sendNotices();
		}

		private void sendNotices()
		{
			List<KeyValuePair<int, CsInfo>> notices;
			lock (_world)
			{
				notices = new List<KeyValuePair<int, CsInfo>>(_notices);
				_notices.Clear();
			}
			foreach (KeyValuePair<int, CsInfo> n in notices)
			{
				FrameConnection c;
				lock (_world)
				{
					if (!_online.TryGetValue(n.Key, out c))
					{
						continue;
					}
					n.Value.id = n.Key;
					n.Value.svrtime = World.Now;
				}
				MemoryStream stream = new MemoryStream();
				Serializer.Serialize<CsInfo>(stream, n.Value);
				HeadStruct h = new HeadStruct();
				h.frame_command = (uint)n.Value.cmd;
				h.frame_id = (uint)n.Key;
				Server.Log("game -> notice " + n.Value.cmd + " to uin " + n.Key);
				c.Send(h, stream.ToArray());
			}
		}

		public void Handle(FrameConnection c, HeadStruct head, byte[] body)
		{
			CsInfo req;
			try
			{
				req = Serializer.Deserialize<CsInfo>(new MemoryStream(body));
			}
			catch (Exception e)
			{
				Server.Log("game: unreadable frame " + head.frame_command + ": " + e.Message);
				c.Close();
				return;
			}

			CsInfo rsp;
			byte[] bytes = null;
			bool noticed;
			lock (_world)
			{
				rsp = answer(c, req);
				helpsEnded(_world.FindPlayer(c.Uin));
				if (c.Uin != 0)
				{
					_online[c.Uin] = c;
				}
				if (rsp != null)
				{
					rsp.id = c.Uin;
					rsp.svrtime = World.Now;
					MemoryStream stream = new MemoryStream();
					Serializer.Serialize<CsInfo>(stream, rsp);
					bytes = stream.ToArray();
				}
				noticed = _notices.Count > 0;
			}

			string line = "game <- " + req.cmd + " (" + (int)req.cmd + ") uin " + req.id + " trans " + head.transaction_id;
			if (rsp == null)
			{
				// A request the client has no reply for is answered by the notices it made.
				Server.Log(line + (noticed ? ": answered by notice" : ": not answered"));
				sendNotices();
				return;
			}
			Server.Log(line + " -> " + rsp.cmd + " result " + rsp.result);

			HeadStruct h = new HeadStruct();
			h.frame_command = (uint)rsp.cmd;
			h.frame_id = (uint)c.Uin;
			h.transaction_id = head.transaction_id;
			c.Send(h, bytes);
			sendNotices();
		}

		private CsInfo answer(FrameConnection c, CsInfo req)
		{
			switch (req.cmd)
			{
				case CmdID.ReqNewLogin:
					return login(c, req);
				case CmdID.ReqRegist:
					return regist(c, req);
				case CmdID.ReqCheckLogin:
					return checkLogin(req);
				case CmdID.ReqChangeAccoutInfo:
					return changeAccount(req);
				case CmdID.ReqGetEventList:
					return eventList();
				case CmdID.ReqUpdateDeviceID:
					return updateDeviceID(c, req);
				case CmdID.ReqGetUserSimpleInfo:
					return userSimpleInfo(req);
				case CmdID.ReqGetMapInfo:
					return mapInfo(req);
				case CmdID.ReqHeart:
					return heart(c, req);
				default:
					Func<FrameConnection, CsInfo, CsInfo> area;
					return _answers.TryGetValue(req.cmd, out area) ? area(c, req) : null;
			}
		}

		private static CsInfo reply(CmdID cmd, int result = ResultCode.OK)
		{
			CsInfo info = new CsInfo();
			info.cmd = cmd;
			info.result = result;
			return info;
		}

		/// <summary>
		/// The player of this connection: the one logged in on it, else the one the request's id names.
		/// </summary>
		private Player me(FrameConnection c, CsInfo req)
		{
			Player p = c.Uin != 0 ? _world.FindPlayer(c.Uin) : null;
			if (p == null && req.id != 0)
			{
				p = _world.FindPlayer(req.id);
				if (p != null)
				{
					c.Uin = p.Uin;
				}
			}
			return p;
		}

		/// <summary>
		/// A name the world does not know with an empty password is a new guest; a Facebook login
		/// (type 1) of an unknown id makes a new player too and its token is not checked. Any other
		/// known account needs its password.
		/// </summary>
		private CsInfo login(FrameConnection c, CsInfo req)
		{
			CmdReqLogin r = req.req_login;
			if (r == null || string.IsNullOrEmpty(r.user_name))
			{
				return reply(CmdID.RspNewLogin, ResultCode.INVALID_REQUEST);
			}
			string password = r.password ?? string.Empty;
			Player p = _world.FindPlayer(r.user_name);
			if (p == null)
			{
				if (r.type != FB_LOGIN && password != string.Empty)
				{
					return reply(CmdID.RspNewLogin, ResultCode.NO_SUCH_ACCOUNT);
				}
				p = _world.CreatePlayer(r.user_name, string.Empty, r.type, r.phone_type, r.language);
				Server.Log("new player " + p.Uin + " '" + p.LoginName + "'");
			}
			else if (p.Type != FB_LOGIN && p.Password != password)
			{
				return reply(CmdID.RspNewLogin, ResultCode.WRONG_PASSWORD);
			}

			c.Uin = p.Uin;
			DBBaseInfo b = p.BaseInfo;
			b.last_login_time = World.Now;
			b.device_type = r.phone_type;
			b.language = r.language ?? string.Empty;

			CsInfo rsp = reply(CmdID.RspNewLogin);
			CmdRspLogin l = new CmdRspLogin();
			l.login_name = p.LoginName;
			l.password = p.Type == FB_LOGIN ? password : p.Password;
			l.type = p.Type;
			l.client_version = GameConfig.appVer;
			l.res_version = GameConfig.sourceVer;
			l.home_user_data = p.UserData;
			l.union_data = _world.FindAlliance(p.UnionId);
			rsp.rsp_login = l;
			return rsp;
		}

		/// <summary>
		/// Binds the player named old_user_name (the guest on this device) to the new login name and
		/// password (type 0) or to a Facebook id (type 1); the player keeps its uin and city.
		/// </summary>
		private CsInfo regist(FrameConnection c, CsInfo req)
		{
			CmdReqRegist r = req.ext_info1 != null ? req.ext_info1.req_regist : null;
			if (r == null || string.IsNullOrEmpty(r.login_name) || (r.type != FB_LOGIN && string.IsNullOrEmpty(r.password)))
			{
				return reply(CmdID.RspRegist, ResultCode.INVALID_REQUEST);
			}
			Player p = _world.FindPlayer(r.old_user_name) ?? me(c, req);
			if (p == null)
			{
				return reply(CmdID.RspRegist, ResultCode.NO_SUCH_ACCOUNT);
			}
			if (!_world.Rename(p, r.login_name))
			{
				return reply(CmdID.RspRegist, ResultCode.NAME_TAKEN);
			}
			p.Type = r.type;
			p.Password = r.type == FB_LOGIN ? string.Empty : r.password;

			CsInfo rsp = reply(CmdID.RspRegist);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_regist = new CmdRspRegist();
			rsp.ext_info1.rsp_regist.login_name = p.LoginName;
			rsp.ext_info1.rsp_regist.password = r.password;
			rsp.ext_info1.rsp_regist.type = p.Type;
			return rsp;
		}

		/// <summary>
		/// Switch account: succeeds when that account exists and the password is its own.
		/// </summary>
		private CsInfo checkLogin(CsInfo req)
		{
			CmdReqCheckLogin r = req.ext_info1 != null ? req.ext_info1.req_check_login : null;
			if (r == null || string.IsNullOrEmpty(r.login_name))
			{
				return reply(CmdID.RspCheckLogin, ResultCode.INVALID_REQUEST);
			}
			Player p = _world.FindPlayer(r.login_name);
			if (p == null)
			{
				return reply(CmdID.RspCheckLogin, ResultCode.NO_SUCH_ACCOUNT);
			}
			if (p.Type != FB_LOGIN && p.Password != (r.password ?? string.Empty))
			{
				return reply(CmdID.RspCheckLogin, ResultCode.WRONG_PASSWORD);
			}
			CsInfo rsp = reply(CmdID.RspCheckLogin);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_check_login = new CmdRspCheckLogin();
			rsp.ext_info1.rsp_check_login.login_name = p.LoginName;
			rsp.ext_info1.rsp_check_login.password = r.password;
			rsp.ext_info1.rsp_check_login.type = p.Type;
			return rsp;
		}

		/// <summary>
		/// Type 1 stores a mail, type 2 sets a new password; both need the current password.
		/// </summary>
		private CsInfo changeAccount(CsInfo req)
		{
			CmdReqChangeAccoutInfo r = req.ext_info1 != null ? req.ext_info1.req_change_accout_info : null;
			if (r == null || (r.type != 1 && r.type != 2))
			{
				return reply(CmdID.RspChangeAccoutInfo, ResultCode.INVALID_REQUEST);
			}
			Player p = _world.FindPlayer(r.login_name);
			if (p == null)
			{
				return reply(CmdID.RspChangeAccoutInfo, ResultCode.NO_SUCH_ACCOUNT);
			}
			if (p.Password != (r.password ?? string.Empty))
			{
				return reply(CmdID.RspChangeAccoutInfo, ResultCode.WRONG_PASSWORD);
			}
			if (string.IsNullOrEmpty(r.param))
			{
				return reply(CmdID.RspChangeAccoutInfo, ResultCode.INVALID_REQUEST);
			}
			if (r.type == 2)
			{
				p.Password = r.param;
			}
			else
			{
				p.Mail = r.param;
			}
			CsInfo rsp = reply(CmdID.RspChangeAccoutInfo);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_change_accout_info = new CmdRspChangeAccoutInfo();
			rsp.ext_info1.rsp_change_accout_info.login_name = p.LoginName;
			rsp.ext_info1.rsp_change_accout_info.type = r.type;
			rsp.ext_info1.rsp_change_accout_info.password = p.Password;
			return rsp;
		}

		/// <summary>
		/// The events the world runs (World.StartEvent); none, an empty list, which EventService
		/// takes without an alert.
		/// </summary>
		private CsInfo eventList()
		{
			CsInfo rsp = reply(CmdID.RspGetEventList);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_get_event_list = new CmdRspGetEventList();
			rsp.ext_info1.rsp_get_event_list.event_base_info.AddRange(_world.EventTimes);
			return rsp;
		}

		private CsInfo updateDeviceID(FrameConnection c, CsInfo req)
		{
			CmdReqUpdateDeviceID r = req.ext_info1 != null ? req.ext_info1.req_update_deviceid : null;
			Player p = me(c, req);
			if (p != null && r != null)
			{
				p.BaseInfo.device_id = r.new_device_id;
				p.BaseInfo.device_type = r.type;
			}
			CsInfo rsp = reply(CmdID.RspUpdateDeviceID);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_update_deviceid = new CmdRspUpdateDeviceID();
			return rsp;
		}

		private CsInfo userSimpleInfo(CsInfo req)
		{
			CmdReqGetUserSimpleInfo r = req.ext_info != null ? req.ext_info.req_get_user_simple_info : null;
			CsInfo rsp = reply(CmdID.RspGetUserSimpleInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_user_simple_info = new CmdRspGetUserSimpleInfo();
			if (r == null)
			{
				return rsp;
			}
			rsp.ext_info.rsp_get_user_simple_info.trans_id = r.trans_id;
			foreach (int uin in r.uin_list)
			{
				Player p = _world.FindPlayer(uin);
				if (p != null)
				{
					rsp.ext_info.rsp_get_user_simple_info.user_simplet_info_list.Add(simpleInfo(p));
				}
			}
			return rsp;
		}

		private static UserSimpleInfo simpleInfo(Player p)
		{
			CUserData u = p.UserData;
			UserSimpleInfo s = new UserSimpleInfo();
			s.uin = p.Uin;
			s.name = u.base_info.user_name;
			s.user_pic = u.base_info.user_pic;
			s.notice = u.base_info.notice;
			s.city_name = u.base_info.city_name;
			s.score = u.city_count.city_score;
			s.kill = u.hero_count.army_destroy;
			s.union_id = u.union_user_info.union_id;
			s.hero_id = u.hero_info.hero_id;
			s.hero_name = u.hero_info.hero_name;
			s.server = u.base_info.base_k;
			s.vip = u.vip_info.vip_level;
			s.title_id = u.base_info.title_id;
			s.boss_title_id = u.base_info.boss_title_id;
			s.totalReinforce = embassyRoom(p);
			s.gotReinforce = reinforcements(p);
			return s;
		}

		/// <summary>
		/// The cities standing in the asked zones (zone = (y / 32) * 16 + x / 32 within kingdom k),
		/// the kingdom's Miracle when a zone holds its centre, and the world's other map objects there
		/// (GameRequests.World.cs).
		/// </summary>
		private CsInfo mapInfo(CsInfo req)
		{
			CsInfo rsp = reply(CmdID.RspGetMapInfo);
			rsp.rsp_mapinfo = new CmdRspMapInfo();
			if (req.req_mapinfo == null)
			{
				return rsp;
			}
			HashSet<int> added = new HashSet<int>();
			foreach (Player p in _world.Players.Values)
			{
				Position pos = p.BaseInfo.city_position;
				int zone = (pos.y / ZONE_SIZE) * ZONES_PER_ROW + pos.x / ZONE_SIZE;
				foreach (AreaPosition area in req.req_mapinfo.begin)
				{
					if (area.k == pos.k && area.areaid == zone && added.Add(p.Uin))
					{
						rsp.rsp_mapinfo.mapcitynode_list.Add(cityNode(p));
					}
				}
			}
			AreaPosition centre = req.req_mapinfo.begin.Find(a => a.areaid == (MIRACLE_Y / ZONE_SIZE) * ZONES_PER_ROW + MIRACLE_X / ZONE_SIZE);
			if (centre != null)
			{
				rsp.rsp_mapinfo.mapcenternode = _world.Miracle(centre.k);
			}
			mapObjects(req.req_mapinfo, rsp.rsp_mapinfo);
			return rsp;
		}

		private static MapCityNode cityNode(Player p)
		{
			DBBaseInfo b = p.BaseInfo;
			MapCityNode node = new MapCityNode();
			node.position = new Position();
			node.position.k = b.city_position.k;
			node.position.x = b.city_position.x;
			node.position.y = b.city_position.y;
			node.id = p.Uin;
			node.name = b.user_name;
			node.level = b.level;
			node.base_k = b.base_k;
			node.union_id = p.UnionId;
			node.prison_hero.AddRange(p.UserData.prision.hero_list_.ConvertAll(h => h.user));
			return node;
		}

		private CsInfo heart(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CsInfo rsp = reply(CmdID.RspHeart);
			rsp.ext_info1 = new CsExtInfo1();
			rsp.ext_info1.rsp_heart = new CmdRspHeart();
			rsp.ext_info1.rsp_heart.revert = (int)World.Now;
			rsp.ext_info1.rsp_heart.sys_reward = p != null ? p.UserData.sys_reward : null;
			return rsp;
		}
	}
}
