// Stand-in for the game's server: the city a new player starts with (see /work/brief/CITY.md).
using data;

namespace GameServer
{
	/// <summary>
	/// Builds the CUserData of a new player: a level 1 stronghold and two resource fields, starting
	/// resources, no hero yet (the tutorial starts when the player creates one), no alliance. Every
	/// sub-message of CUserData is an object, never null, since many views read them unchecked;
	/// nested ones stay null only where the client tests them for null (forging,
	/// super weapon circles, training unit).
	/// </summary>
	public static class StartingCity
	{
		public const int STRONGHOLD = 1;
		public const int LOGGING_CAMP = 13;
		public const int QUARRY = 14;

		public const int STRONGHOLD_PLACE = 25;
		public const int KINGDOM = 1;
		public const int CITY_X = 100;
		public const int CITY_Y = 100;

		public static CUserData Create(int uin, string loginName, int deviceType, string language, uint now)
		{
			CUserData user = new CUserData();

			DBBaseInfo b = new DBBaseInfo();
			b.uin = uin;
			b.user_name = "Player" + uin;
			b.city_name = "City" + uin;
			b.level = 1;
			b.source1 = 10000;
			b.source2 = 10000;
			b.source3 = 10000;
			b.source4 = 10000;
			b.source5 = 1000;
			b.cash = 1000;
			b.source1_charge_time = now;
			b.source2_charge_time = now;
			b.source3_charge_time = now;
			b.source4_charge_time = now;
			b.source5_charge_time = now;
			b.user_pic = 1;
			b.last_login_time = now;
			b.device_id = loginName;
			b.device_type = deviceType;
			b.language = language;
			b.login_day = 1;
			b.ab_flag = 1;
			b.city_position = new Position();
			b.city_position.k = KINGDOM;
			b.city_position.x = CITY_X;
			b.city_position.y = CITY_Y;
			b.base_k = KINGDOM;
			user.base_info = b;

			user.pack_info = new DBItemPack();

			user.army_info = new DBArmyDesc();
			user.army_info.training_info = new TrainingInfo();

			user.building_info = new DBBuilding();
			user.building_info.building_list.Add(building(1, STRONGHOLD, STRONGHOLD_PLACE));
			user.building_info.building_list.Add(building(2, LOGGING_CAMP, 1));
			user.building_info.building_list.Add(building(3, QUARRY, 2));
			user.building_info.base_inst = 3;
			user.building_info.hospital_info = new HospitalInfo();
			user.building_info.reseach_info = new ReseachInfo();
			user.building_info.inside_monster_info = new InsideMosterData();

			user.progress_info = new DBProgress();

			user.vip_info = new DBVipInfo();
			user.vip_info.vip_level = 1;

			CityCount c = new CityCount();
			c.source1_recover = c.source2_recover = c.source3_recover = c.source4_recover = c.source5_recover = 100;
			c.source1_max = c.source2_max = c.source3_max = c.source4_max = c.source5_max = 50000;
			c.source1_recover_from = new SourceRecover();
			c.source2_recover_from = new SourceRecover();
			c.source3_recover_from = new SourceRecover();
			c.source4_recover_from = new SourceRecover();
			c.source5_recover_from = new SourceRecover();
			c.city_cap = 1000;
			c.building_score = 100;
			c.defence_score = 20;
			c.city_score = 120;
			user.city_count = c;

			// The first prize box opens at once and holds item 1 of items_c.
			user.reward_info = new DBReward();
			user.reward_info.begin_time = now;
			user.reward_info.last_get_time = now;
			user.reward_info.gift_id = 1;
			user.mission_info = new DBMissionData();
			user.mission_info.single_mission = new DBSpecialMissionData();
			user.mission_info.union_mission = new DBSpecialMissionData();
			user.mission_info.vip_mission = new DBVipMissionData();
			user.defence_info = new DBDefenceInfo();
			user.union_user_info = new DBUnionUserData();
			user.friend_army = new DBFriendArmy();

			user.forge_info = new ForgeInfo();
			user.forge_info.art_tabs_info = new ArticleTabsInfo();

			user.hero_info = new DBHeroInfo();
			user.hero_info.prision_pos = new Position();
			user.hero_count = new DBHeroCount();
			user.hero_change_info = new HeroChangeInfo();
			user.prision = new DBPrison();
			user.super_weapon_info = new DBSuperWeaponInfo();
			user.tactics_missile = new DBDefenceInfo();

			user.db_mail = new DBMail();
			user.db_mail.c2c_info = new DBMailList();
			user.db_mail.report_info = new DBMailList();
			user.db_mail.save_info = new DBMailList();
			user.db_mail.self_info = new DBMailList();

			user.db_radar = new DBRadar();
			user.buff_info = new BuffInfo();
			user.event_info = new GameEventInfo();

			user.pay = new DBPay();
			user.pay.google_pay_info_list = new PayInfo();
			user.pay.ios_pay_info_list = new PayInfo();

			user.bank_info = new BankInfo();
			user.sys_reward = new DBSysReward();
			user.bookmark_info = new DBBookmarkInfo();
			return user;
		}

		static BuildingBaseInfo building(int inst, int type, int pos)
		{
			BuildingBaseInfo info = new BuildingBaseInfo();
			info.inst = inst;
			info.type = type;
			info.level = 1;
			info.pos = pos;
			info.status = 0;
			return info;
		}
	}
}
