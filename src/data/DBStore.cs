/*
 * Gathers a player's per-system records into single protobuf-net messages, with one nullable
 * reference per record, so each message can be written and read as one unit. Reading and writing
 * are driven by the ProtoMember tag numbers, not by property names, so those numbers must stay
 * stable for stored or transmitted bytes to keep loading. DBStore and CUserData hold mostly the
 * same record types. CUserData adds city_count and hero_change_info, which shifts its later tags
 * away from DBStore's. Each type also keeps an extension object for fields its contract does not
 * declare.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace data
{
		/// <summary>
		/// Every member is optional (IsRequired = false, default null). A section missing from the
		/// input stays null after deserialization, and a null section is not written, so callers
		/// have to null-check each section before use. Tags here run 1 to 25 with no gaps; any new
		/// member needs a tag not already used in this contract.
		/// </summary>
		[Serializable, ProtoContract(Name = @"DBStore")]
		public class DBStore : IExtensible
		{
			/// <summary>
			/// Tags 1 through 6 are the only positions where DBStore and CUserData put the same
			/// type at the same tag.
			/// </summary>
			private DBBaseInfo _base_info;
			/// <summary>
			/// Name is the field's name in generated .proto schemas; binary reading and writing
			/// match on tag 1 alone, so renaming only the property leaves existing bytes readable.
			/// </summary>
			[ProtoMember(1, IsRequired = false, Name = @"base_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBBaseInfo base_info
			{
				get { return _base_info; }
				set { _base_info = value; }
			}
			private DBItemPack _pack_info;
			[ProtoMember(2, IsRequired = false, Name = @"pack_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBItemPack pack_info
			{
				get { return _pack_info; }
				set { _pack_info = value; }
			}
			private DBArmyDesc _army_info;
			[ProtoMember(3, IsRequired = false, Name = @"army_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBArmyDesc army_info
			{
				get { return _army_info; }
				set { _army_info = value; }
			}
			private DBBuilding _building_info;
			[ProtoMember(4, IsRequired = false, Name = @"building_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBBuilding building_info
			{
				get { return _building_info; }
				set { _building_info = value; }
			}
			private DBProgress _progress_info;
			[ProtoMember(5, IsRequired = false, Name = @"progress_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBProgress progress_info
			{
				get { return _progress_info; }
				set { _progress_info = value; }
			}
			private DBVipInfo _vip_info;
			[ProtoMember(6, IsRequired = false, Name = @"vip_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBVipInfo vip_info
			{
				get { return _vip_info; }
				set { _vip_info = value; }
			}
			/// <summary>
			/// Tag 7 here but tag 8 in CUserData, where city_count takes 7. Bytes written from a
			/// DBStore and read as a CUserData would therefore send this record's data to the
			/// CityCount slot.
			/// </summary>
			private DBReward _reward_info;
			[ProtoMember(7, IsRequired = false, Name = @"reward_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBReward reward_info
			{
				get { return _reward_info; }
				set { _reward_info = value; }
			}
			private DBMissionData _mission_info;
			[ProtoMember(8, IsRequired = false, Name = @"mission_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBMissionData mission_info
			{
				get { return _mission_info; }
				set { _mission_info = value; }
			}
			/// <summary>
			/// Same DBDefenceInfo type as tactics_missile at tag 17, and only the tag number tells
			/// the two apart; swapping the two tags would silently exchange their contents on the
			/// next load.
			/// </summary>
			private DBDefenceInfo _defence_info;
			[ProtoMember(9, IsRequired = false, Name = @"defence_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBDefenceInfo defence_info
			{
				get { return _defence_info; }
				set { _defence_info = value; }
			}
			private DBUnionUserData _union_user_info;
			[ProtoMember(10, IsRequired = false, Name = @"union_user_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBUnionUserData union_user_info
			{
				get { return _union_user_info; }
				set { _union_user_info = value; }
			}
			private DBFriendArmy _friend_army;
			[ProtoMember(11, IsRequired = false, Name = @"friend_army", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBFriendArmy friend_army
			{
				get { return _friend_army; }
				set { _friend_army = value; }
			}
			private ForgeInfo _forge_info;
			[ProtoMember(12, IsRequired = false, Name = @"forge_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public ForgeInfo forge_info
			{
				get { return _forge_info; }
				set { _forge_info = value; }
			}
			private DBHeroInfo _hero_info;
			[ProtoMember(13, IsRequired = false, Name = @"hero_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBHeroInfo hero_info
			{
				get { return _hero_info; }
				set { _hero_info = value; }
			}
			private DBHeroCount _hero_count;
			[ProtoMember(14, IsRequired = false, Name = @"hero_count", DataFormat = DataFormat.Default)]
				[DefaultValue(null)]
			public DBHeroCount hero_count
			{
				get { return _hero_count; }
				set { _hero_count = value; }
			}
			/// <summary>
			/// Tag 15 here but 17 in CUserData, because CUserData inserts two members ahead of it.
			/// </summary>
			private DBPrison _prision;
			[ProtoMember(15, IsRequired = false, Name = @"prision", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBPrison prision
			{
				get { return _prision; }
				set { _prision = value; }
			}
			private DBSuperWeaponInfo _super_weapon_info;
			[ProtoMember(16, IsRequired = false, Name = @"super_weapon_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBSuperWeaponInfo super_weapon_info
			{
				get { return _super_weapon_info; }
				set { _super_weapon_info = value; }
			}
			/// <summary>
			/// Second DBDefenceInfo slot; the reader assigns incoming data to it by tag 17 alone.
			/// </summary>
			private DBDefenceInfo _tactics_missile;
			[ProtoMember(17, IsRequired = false, Name = @"tactics_missile", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBDefenceInfo tactics_missile
			{
				get { return _tactics_missile; }
				set { _tactics_missile = value; }
			}
			private DBMail _db_mail;
			[ProtoMember(18, IsRequired = false, Name = @"db_mail", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBMail db_mail
			{
				get { return _db_mail; }
				set { _db_mail = value; }
			}
			private DBRadar _db_radar;
			[ProtoMember(19, IsRequired = false, Name = @"db_radar", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBRadar db_radar
			{
				get { return _db_radar; }
				set { _db_radar = value; }
			}
			private BuffInfo _buff_info;
			[ProtoMember(20, IsRequired = false, Name = @"buff_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public BuffInfo buff_info
			{
				get { return _buff_info; }
				set { _buff_info = value; }
			}
			private GameEventInfo _event_info;
			[ProtoMember(21, IsRequired = false, Name = @"event_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public GameEventInfo event_info
			{
				get { return _event_info; }
				set { _event_info = value; }
			}
			private DBPay _pay;
			[ProtoMember(22, IsRequired = false, Name = @"pay", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBPay pay
			{
				get { return _pay; }
				set { _pay = value; }
			}
			private BankInfo _bank_info;
			[ProtoMember(23, IsRequired = false, Name = @"bank_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public BankInfo bank_info
			{
				get { return _bank_info; }
				set { _bank_info = value; }
			}
			private DBSysReward _sys_reward;
			[ProtoMember(24, IsRequired = false, Name = @"sys_reward", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBSysReward sys_reward
			{
				get { return _sys_reward; }
				set { _sys_reward = value; }
			}
			/// <summary>
			/// Highest tag in DBStore. bank_info, sys_reward and bookmark_info sit at 23 to 25 here
			/// but at 25 to 27 in CUserData.
			/// </summary>
			private DBBookmarkInfo _bookmark_info;
			[ProtoMember(25, IsRequired = false, Name = @"bookmark_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBBookmarkInfo bookmark_info
			{
				get { return _bookmark_info; }
				set { _bookmark_info = value; }
			}
			/// <summary>
			/// Holds any fields read from the input whose tags this contract does not declare, such
			/// as sections written by a contract with more members. They are kept and written out
			/// again instead of being dropped. Stays null until protobuf-net asks for it.
			/// </summary>
			private IExtension extensionObject;
			
			/// <summary>
			/// protobuf-net calls this with createIfMissing true when it meets an unknown field
			/// while reading, and with false when writing. Extensible.GetExtensionObject creates
			/// the store lazily in extensionObject, so only instances that actually met unknown
			/// data allocate one.
			/// </summary>
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// Carries the same kinds of records as DBStore, numbered 1 to 27. It adds city_count at
		/// tag 7 and hero_change_info at tag 16, and each insertion pushes the later tags up. As a
		/// result, reward_info through hero_count sit one higher and prision through bookmark_info
		/// sit two higher than in DBStore. Converting between the two types has to copy properties
		/// by name; re-reading one type's bytes as the other misplaces every field from tag 7 on.
		/// </summary>
		[Serializable, ProtoContract(Name = @"CUserData")]
		public class CUserData : IExtensible
		{
			private DBBaseInfo _base_info;
			[ProtoMember(1, IsRequired = false, Name = @"base_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBBaseInfo base_info
			{
				get { return _base_info; }
				set { _base_info = value; }
			}
			private DBItemPack _pack_info;
			[ProtoMember(2, IsRequired = false, Name = @"pack_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBItemPack pack_info
			{
				get { return _pack_info; }
				set { _pack_info = value; }
			}
			private DBArmyDesc _army_info;
			[ProtoMember(3, IsRequired = false, Name = @"army_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBArmyDesc army_info
			{
				get { return _army_info; }
				set { _army_info = value; }
			}
			private DBBuilding _building_info;
			[ProtoMember(4, IsRequired = false, Name = @"building_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBBuilding building_info
			{
				get { return _building_info; }
				set { _building_info = value; }
			}
			private DBProgress _progress_info;
			[ProtoMember(5, IsRequired = false, Name = @"progress_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBProgress progress_info
			{
				get { return _progress_info; }
				set { _progress_info = value; }
			}
			private DBVipInfo _vip_info;
			[ProtoMember(6, IsRequired = false, Name = @"vip_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBVipInfo vip_info
			{
				get { return _vip_info; }
				set { _vip_info = value; }
			}
			/// <summary>
			/// Only in CUserData; it takes the tag that DBStore gives to reward_info.
			/// </summary>
			private CityCount _city_count;
			[ProtoMember(7, IsRequired = false, Name = @"city_count", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public CityCount city_count
			{
				get { return _city_count; }
				set { _city_count = value; }
			}
			private DBReward _reward_info;
			[ProtoMember(8, IsRequired = false, Name = @"reward_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBReward reward_info
			{
				get { return _reward_info; }
				set { _reward_info = value; }
			}
			private DBMissionData _mission_info;
			[ProtoMember(9, IsRequired = false, Name = @"mission_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBMissionData mission_info
			{
				get { return _mission_info; }
				set { _mission_info = value; }
			}
			private DBDefenceInfo _defence_info;
			[ProtoMember(10, IsRequired = false, Name = @"defence_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBDefenceInfo defence_info
			{
				get { return _defence_info; }
				set { _defence_info = value; }
			}
			private DBUnionUserData _union_user_info;
			[ProtoMember(11, IsRequired = false, Name = @"union_user_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBUnionUserData union_user_info
			{
				get { return _union_user_info; }
				set { _union_user_info = value; }
			}
			private DBFriendArmy _friend_army;
			[ProtoMember(12, IsRequired = false, Name = @"friend_army", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBFriendArmy friend_army
			{
				get { return _friend_army; }
				set { _friend_army = value; }
			}
			private ForgeInfo _forge_info;
			[ProtoMember(13, IsRequired = false, Name = @"forge_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public ForgeInfo forge_info
			{
				get { return _forge_info; }
				set { _forge_info = value; }
			}
			private DBHeroInfo _hero_info;
			[ProtoMember(14, IsRequired = false, Name = @"hero_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBHeroInfo hero_info
			{
				get { return _hero_info; }
				set { _hero_info = value; }
			}
			private DBHeroCount _hero_count;
			[ProtoMember(15, IsRequired = false, Name = @"hero_count", DataFormat = DataFormat.Default)]
				[DefaultValue(null)]
			public DBHeroCount hero_count
			{
				get { return _hero_count; }
				set { _hero_count = value; }
			}
			/// <summary>
			/// Second CUserData-only member. From here on, tags are two above their DBStore
			/// counterparts; for example, prision moves from 15 to 17 and bookmark_info from 25 to
			/// 27.
			/// </summary>
			private HeroChangeInfo _hero_change_info;
			[ProtoMember(16, IsRequired = false, Name = @"hero_change_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public HeroChangeInfo hero_change_info
			{
				get { return _hero_change_info; }
				set { _hero_change_info = value; }
			}
			private DBPrison _prision;
			[ProtoMember(17, IsRequired = false, Name = @"prision", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBPrison prision
			{
				get { return _prision; }
				set { _prision = value; }
			}
			private DBSuperWeaponInfo _super_weapon_info;
			[ProtoMember(18, IsRequired = false, Name = @"super_weapon_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBSuperWeaponInfo super_weapon_info
			{
				get { return _super_weapon_info; }
				set { _super_weapon_info = value; }
			}
			/// <summary>
			/// Reuses DBDefenceInfo like defence_info at tag 10 here; only the tag separates the
			/// two records.
			/// </summary>
			private DBDefenceInfo _tactics_missile;
			[ProtoMember(19, IsRequired = false, Name = @"tactics_missile", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBDefenceInfo tactics_missile
			{
				get { return _tactics_missile; }
				set { _tactics_missile = value; }
			}
			private DBMail _db_mail;
			[ProtoMember(20, IsRequired = false, Name = @"db_mail", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBMail db_mail
			{
				get { return _db_mail; }
				set { _db_mail = value; }
			}
			private DBRadar _db_radar;
			[ProtoMember(21, IsRequired = false, Name = @"db_radar", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBRadar db_radar
			{
				get { return _db_radar; }
				set { _db_radar = value; }
			}
			private BuffInfo _buff_info;
			[ProtoMember(22, IsRequired = false, Name = @"buff_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public BuffInfo buff_info
			{
				get { return _buff_info; }
				set { _buff_info = value; }
			}
			private GameEventInfo _event_info;
			[ProtoMember(23, IsRequired = false, Name = @"event_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public GameEventInfo event_info
			{
				get { return _event_info; }
				set { _event_info = value; }
			}
			private DBPay _pay;
			[ProtoMember(24, IsRequired = false, Name = @"pay", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBPay pay
			{
				get { return _pay; }
				set { _pay = value; }
			}
			private BankInfo _bank_info;
			[ProtoMember(25, IsRequired = false, Name = @"bank_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public BankInfo bank_info
			{
				get { return _bank_info; }
				set { _bank_info = value; }
			}
			private DBSysReward _sys_reward;
			[ProtoMember(26, IsRequired = false, Name = @"sys_reward", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBSysReward sys_reward
			{
				get { return _sys_reward; }
				set { _sys_reward = value; }
			}
			/// <summary>
			/// Highest tag in this contract, so a new member needs 28 or another unused number.
			/// </summary>
			private DBBookmarkInfo _bookmark_info;
			[ProtoMember(27, IsRequired = false, Name = @"bookmark_info", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public DBBookmarkInfo bookmark_info
			{
				get { return _bookmark_info; }
				set { _bookmark_info = value; }
			}
			/// <summary>
			/// Per-instance store of undeclared fields, as in DBStore and independent of it.
			/// </summary>
			private IExtension extensionObject;
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

}
