/*
 * Defines one protobuf message with a numeric id, a CmdID command code, an integer result and a
 * server time. It also holds many optional slots for nested requests and responses, plus two
 * extension objects. Serialization is driven by protobuf-net attributes: each property maps to a
 * fixed wire tag, required scalars are always written, optional scalars are skipped at their
 * default, and null slots are left off the wire. Nothing in the class links cmd to which slot is
 * filled, so a sender sets cmd plus whichever slots it needs, and a reader inspects cmd and the
 * non-null slots. Fields whose tags match no member are kept in the extension store, so they
 * survive a read-then-write round trip.
 */
namespace data
{
  /// <summary>
  /// The contract name only labels the message in schema output. The bytes on the wire carry tag
  /// numbers, not names, so renaming the class or a property leaves the encoding unchanged.
  /// Changing any tag number breaks compatibility with peers that still use the old number.
  /// Serializable also lets .NET binary serialization walk the fields directly, extensionObject
  /// included.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CsInfo")]
  public class CsInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each field from here through _ext_info1 backs exactly one public property with the same name
    /// minus the underscore. No other code in the class touches them, so the property is the only
    /// path to the value and to the wire.
    /// </summary>
    private int _id;
    /// <summary>
    /// Left unset, _cmd holds the enum's zero value. That value still goes on the wire because cmd
    /// is required.
    /// </summary>
    private CmdID _cmd;
    /// <summary>
    /// The int default of 0 matches the DefaultValue declared on result. A message that never sets
    /// result sends no result field, and a reader that sees none leaves 0 here.
    /// </summary>
    private int _result;
    /// <summary>
    /// Payload fields start as null to match DefaultValue(null) on their properties. A null slot is
    /// omitted from the output, so an unused request or response costs no bytes.
    /// </summary>
    private CmdReqMapInfo _req_mapinfo = null;
    private CmdRspMapInfo _rsp_mapinfo = null;
    private CmdReqMove _req_move = null;
    private CmdRspMove _rsp_move = null;
    private CmdReqArmyAction _req_armyaction = null;
    private CmdRspArmyAction _rsp_armyaction = null;
    private CmdReqSpeed _req_speed = null;
    private CmdRspSpeed _rsp_speed = null;
    /// <summary>
    /// Being unsigned, _svrtime ranges from 0 to 4294967295. Its default of 0 matches the
    /// property's DefaultValue, so an unset server time is not sent.
    /// </summary>
    private uint _svrtime = default(uint);
    private CmdRspArmyInfo _rsp_armyinfo = null;
    private CmdReqBack _req_back = null;
    private CmdReqLogin _req_login = null;
    private CmdRspLogin _rsp_login = null;
    private CmdRspArmyReturn _rsp_armyreturn = null;
    private CmdReqBigMap _req_bigmap = null;
    private CmdRspBigMap _rsp_bigmap = null;
    private CmdRspFight _rsp_fight = null;
    private CmdRspCityChange _rsp_city_change = null;
    private CmdReqBuyItem _req_buyitem = null;
    private CmdRspBuyItem _rsp_buyitem = null;
    private CmdReqBuild _req_build = null;
    private CmdRspBuild _rsp_build = null;
    private CmdReqBuildUpdate _req_build_update = null;
    private CmdRspBuildUpdate _rsp_build_update = null;
    private CmdReqBuildCancel _req_build_cancel = null;
    private CmdRspBuildCancel _rsp_build_cancel = null;
    private CmdReqBuildMove _req_build_move = null;
    private CmdRspBuildMove _rsp_build_move = null;
    private CmdReqProgressSpeed _req_progress_speed = null;
    private CmdRspProgressSpeed _rsp_progress_speed = null;
    private CmdReqUseItem _req_use_item = null;
    private CmdRspUseItem _rsp_use_item = null;
    private CmdReqGetBuildingList _req_get_building_list = null;
    private CmdRspGetBuildingList _rsp_get_building_list = null;
    private CmdReqTraining _req_training = null;
    private CmdRspTraining _rsp_training = null;
    private CmdReqSoldierDismiss _req_soldier_dissmiss = null;
    private CmdRspSoldierDismiss _rsp_soldier_dissmiss = null;
    private CmdReqArmy _req_army = null;
    private CmdRspArmy _rsp_army = null;
    private CmdReqRepair _req_repair = null;
    private CmdRspRepair _rsp_repair = null;
    private CmdReqHurtDismiss _req_hurt_dismiss = null;
    private CmdRspHurtDismiss _rsp_hurt_dismiss = null;
    private CmdReqHipital _req_hipital = null;
    private CmdRspHipital _rsp_hipital = null;
    private CmdReqReseach _req_reseach = null;
    private CmdRspReseach _rsp_reseach = null;
    private CmdReqReseachInfo _req_reseach_info = null;
    private CmdRspReseachInfo _rsp_reseach_info = null;
    private CmdReqGetHeroHistory _req_get_herohistory = null;
    private CmdRspGetHeroHistory _rsp_get_herohistory = null;
    private CmdReqGetAward _req_get_award = null;
    private CmdRspGetAward _rsp_get_award = null;
    private CmdReqMission _req_mission = null;
    private CmdRspMission _rsp_mission = null;
    private CmdReqMissionBegin _req_mission_begin = null;
    private CmdRspMissionBegin _rsp_mission_begin = null;
    private CmdReqMissionGift _req_mission_gift = null;
    private CmdRspMissionGift _rsp_mission_gift = null;
    private CmdReqMissionRefresh _req_mission_refresh = null;
    private CmdRspMissionRefresh _rsp_mission_refresh = null;
    private CmdReqDefenceBuild _req_defence_build = null;
    private CmdRspDefenceBuild _rsp_defence_build = null;
    private CmdReqDefenceDismiss _req_defence_dismiss = null;
    private CmdRspDefenceDismiss _rsp_defence_dismiss = null;
    private CmdReqDefenceInfo _req_defence_info = null;
    private CmdRspDefenceInfo _rsp_defence_info = null;
    private CmdReqChangeCityName _req_change_city_name = null;
    private CmdRspChangeCityName _rsp_change_city_name = null;
    private CmdReqCreateUnion _req_create_union = null;
    private CmdRspCreateUnion _rsp_create_union = null;
    private CmdReqJoinUnion _req_join_union = null;
    private CmdRspNoticeJoin _rsp_notice_join = null;
    private CmdReqInviteUnion _req_invite_union = null;
    private CmdRspNoticeInvite _rsp_notice_invite = null;
    private CmdReqRefuseInvite _req_refuse_invite = null;
    private CmdRspNoticeRefuseInvite _rsp_notice_refuse_invite = null;
    private CmdReqRefuseJoin _req_refuse_join = null;
    private CmdRspNoticeRefuseJoin _rsp_notice_refuse_join = null;
    private CmdReqAgreeInvite _req_agree_invite = null;
    private CmdRspUnionMemberChange _rsp_union_member_change = null;
    private CmdReqSearchUnion _req_search_union = null;
    private CmdRspSearchUnion _rsp_search_union = null;
    private CmdReqCheckName _req_check_name = null;
    private CmdRspCheckName _rsp_check_name = null;
    private CmdReqQuitUnion _req_quit_union = null;
    private CmdRspQuitUnion _rsp_quit_union = null;
    private CmdReqKickMember _req_kick_member = null;
    private CmdReqCancelUnion _req_cancel_union = null;
    private CmdReqUnionArmyHelp _req_union_army_help = null;
    private CmdRspUnionHelpArmyChange _rsp_union_help_army_change = null;
    private CmdReqUnionNeedSpeed _req_union_need_speed = null;
    private CmdRspUnionSpeedListChange _rsp_union_speed_list_change = null;
    private CmdReqUnionSpeed _req_union_speed = null;
    private CmdReqRefuseSpeak _req_refuse_speak = null;
    private CmdRspRefuseSpeak _rsp_refuse_speak = null;
    private CmdReqUnionSendGift _req_union_send_gift = null;
    private CmdRspUnionSendGift _rsp_union_send_gift = null;
    private CmdReqUnionChangeLevel _req_union_change_level = null;
    private CmdReqUnionFightBegin _req_union_fight_begin = null;
    private CmdRspNoticeUnionFight _rsp_notice_union_fight = null;
    private CmdReqUnionAttack _req_union_attack = null;
    private CmdReqUnionFightCancel _req_union_fight_cancel = null;
    private CmdReqUnionFightPosAdd _req_union_fight_pos_add = null;
    private CmdReqChangeLeader _req_change_leader = null;
    private CmdRspChangeLeader _rsp_change_leader = null;
    /// <summary>
    /// _ext_info and _ext_info1 are ordinary optional sub-message slots like the payloads above.
    /// They are read and written through ext_info and ext_info1 at tags 113 and 114.
    /// </summary>
    private CsExtInfo _ext_info = null;
    private CsExtInfo1 _ext_info1 = null;
    /// <summary>
    /// extensionObject starts null and is filled only through the IExtensible method at the end of
    /// the class. protobuf-net keeps fields here whose tags match no member, for example tags 10
    /// and 11, which no property in this class claims.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Because it is required, id is written on every serialization, even when 0. Its key is one
    /// byte, (1 &lt;&lt; 3) | 0 = 8, so id = 0 costs two bytes. TwosComplement is the plain int32
    /// varint: values 1 to 127 take one byte, while a negative id is sign-extended and takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      // The setter stores the value as given with no range check, so any int, negative ones
      // included, is accepted and sent.
      set { _id = value; }
    }

    /// <summary>
    /// cmd is also required and is written even at the enum's zero value, under key (2 &lt;&lt; 3)
    /// | 0 = 16. It is not checked against which payload slots are set, so the pairing of command
    /// and payload is left entirely to callers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CmdID cmd
    {
      get { return _cmd; }
      // The value is stored as is. A number with no named CmdID member can still be assigned,
      // because C# enums accept any value of their underlying type.
      set { _cmd = value; }
    }
    /// <summary>
    /// result is optional with DefaultValue 0, so protobuf-net writes it only when it is non-zero.
    /// A result of 0 leaves no bytes and reads back as 0, so a reader cannot tell "sent as 0" from
    /// "not sent". Under TwosComplement, 300 encodes as the two bytes 0xAC 0x02 and -1 takes ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      // This setter, like every other one here, has no side effects: it neither marks the field
      // present nor notifies anyone. Presence on the wire is decided only by comparing the value
      // with its default.
      set { _result = value; }
    }
    /// <summary>
    /// First payload slot. DataFormat.Default on a class type means a length-prefixed nested
    /// message under wire type 2. With tag 4 the key is (4 &lt;&lt; 3) | 2 = 34, a single byte, and
    /// the slot is skipped entirely while it holds null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"req_mapinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqMapInfo req_mapinfo
    {
      // The getter hands back the stored reference, so changes made through the returned object
      // change what this message will serialize.
      get { return _req_mapinfo; }
      // Assigning null drops the payload from the next serialization. The setter clears no other
      // slot, so several payloads can be set at once, and each non-null one is written.
      set { _req_mapinfo = value; }
    }
    /// <summary>
    /// Here the response follows its request: rsp_mapinfo takes tag 5, right after req_mapinfo's 4.
    /// If tag 5 appears more than once while reading, protobuf merges the later occurrence into the
    /// object already held here rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rsp_mapinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspMapInfo rsp_mapinfo
    {
      get { return _rsp_mapinfo; }
      set { _rsp_mapinfo = value; }
    }
    /// <summary>
    /// req_move and rsp_move use tags 6 and 7. Keys stay one byte up to tag 15; here the response
    /// key is (7 &lt;&lt; 3) | 2 = 58.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"req_move", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqMove req_move
    {
      get { return _req_move; }
      set { _req_move = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rsp_move", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspMove rsp_move
    {
      get { return _rsp_move; }
      set { _rsp_move = value; }
    }
    /// <summary>
    /// Tags 8 and 9 are the army-action pair. The next payload tag is 12, because tags 10 and 11
    /// match no member; a reader of this class keeps such fields in extensionObject instead of a
    /// typed slot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"req_armyaction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqArmyAction req_armyaction
    {
      get { return _req_armyaction; }
      set { _req_armyaction = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rsp_armyaction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspArmyAction rsp_armyaction
    {
      get { return _rsp_armyaction; }
      set { _rsp_armyaction = value; }
    }
    /// <summary>
    /// req_speed and rsp_speed use tags 12 and 13, still with one-byte keys: (13 &lt;&lt; 3) | 2 =
    /// 106.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"req_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqSpeed req_speed
    {
      get { return _req_speed; }
      set { _req_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rsp_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspSpeed rsp_speed
    {
      get { return _rsp_speed; }
      set { _rsp_speed = value; }
    }
    /// <summary>
    /// svrtime sits between payloads at tag 14 as a varint with key (14 &lt;&lt; 3) | 0 = 112. A
    /// time of 0 is not sent. Any other value takes one to five bytes, with five bytes for values
    /// of 268435456 and above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"svrtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint svrtime
    {
      // The getter never reports absence. A missing svrtime reads as 0, exactly like an explicit 0
      // that the writer skipped.
      get { return _svrtime; }
      set { _svrtime = value; }
    }
    /// <summary>
    /// rsp_armyinfo at 15 is the last tag with a one-byte key, (15 &lt;&lt; 3) | 2 = 122. No
    /// req_armyinfo member exists in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"rsp_armyinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspArmyInfo rsp_armyinfo
    {
      get { return _rsp_armyinfo; }
      set { _rsp_armyinfo = value; }
    }
    /// <summary>
    /// From tag 16 on, every key takes two bytes: (16 &lt;&lt; 3) | 2 = 130, which is above 127 and
    /// so needs a second varint byte. req_back has no matching rsp_ member here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"req_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqBack req_back
    {
      get { return _req_back; }
      set { _req_back = value; }
    }
    /// <summary>
    /// The login pair sits at 17 and 18. Tag parity flips more than once across the class:
    /// req_login is odd at 17, while req_bigmap is even at 20. Parity therefore cannot be used to
    /// tell requests from responses.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"req_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqLogin req_login
    {
      get { return _req_login; }
      set { _req_login = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"rsp_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspLogin rsp_login
    {
      get { return _rsp_login; }
      set { _rsp_login = value; }
    }
    /// <summary>
    /// rsp_armyreturn at 19 stands alone, with no req_ member of the same name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"rsp_armyreturn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspArmyReturn rsp_armyreturn
    {
      get { return _rsp_armyreturn; }
      set { _rsp_armyreturn = value; }
    }
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"req_bigmap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqBigMap req_bigmap
    {
      get { return _req_bigmap; }
      set { _req_bigmap = value; }
    }
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"rsp_bigmap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspBigMap rsp_bigmap
    {
      get { return _rsp_bigmap; }
      set { _rsp_bigmap = value; }
    }
    /// <summary>
    /// rsp_fight (22) and rsp_city_change (23) are response-only slots; nothing in the class pairs
    /// them with a request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"rsp_fight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspFight rsp_fight
    {
      get { return _rsp_fight; }
      set { _rsp_fight = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"rsp_city_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspCityChange rsp_city_change
    {
      get { return _rsp_city_change; }
      set { _rsp_city_change = value; }
    }
    /// <summary>
    /// From tag 24 through 77, each req_ slot is followed by the rsp_ slot of the same name at the
    /// next tag, so the pairs run 24/25, 26/27 and so on.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"req_buyitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqBuyItem req_buyitem
    {
      get { return _req_buyitem; }
      set { _req_buyitem = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"rsp_buyitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspBuyItem rsp_buyitem
    {
      get { return _rsp_buyitem; }
      set { _rsp_buyitem = value; }
    }
    /// <summary>
    /// Four building operations follow at tags 26 to 33: build, update, cancel and move, each in
    /// both directions. Keys here are two bytes; for example, (26 &lt;&lt; 3) | 2 = 210.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"req_build", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqBuild req_build
    {
      get { return _req_build; }
      set { _req_build = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"rsp_build", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspBuild rsp_build
    {
      get { return _rsp_build; }
      set { _rsp_build = value; }
    }
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"req_build_update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqBuildUpdate req_build_update
    {
      get { return _req_build_update; }
      set { _req_build_update = value; }
    }
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"rsp_build_update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspBuildUpdate rsp_build_update
    {
      get { return _rsp_build_update; }
      set { _rsp_build_update = value; }
    }
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"req_build_cancel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqBuildCancel req_build_cancel
    {
      get { return _req_build_cancel; }
      set { _req_build_cancel = value; }
    }
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"rsp_build_cancel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspBuildCancel rsp_build_cancel
    {
      get { return _rsp_build_cancel; }
      set { _rsp_build_cancel = value; }
    }
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"req_build_move", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqBuildMove req_build_move
    {
      get { return _req_build_move; }
      set { _req_build_move = value; }
    }
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"rsp_build_move", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspBuildMove rsp_build_move
    {
      get { return _rsp_build_move; }
      set { _rsp_build_move = value; }
    }
    /// <summary>
    /// req_progress_speed and rsp_progress_speed (34, 35) are separate slots from req_speed and
    /// rsp_speed at 12 and 13. Setting one pair has no effect on the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"req_progress_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqProgressSpeed req_progress_speed
    {
      get { return _req_progress_speed; }
      set { _req_progress_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"rsp_progress_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspProgressSpeed rsp_progress_speed
    {
      get { return _rsp_progress_speed; }
      set { _rsp_progress_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"req_use_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUseItem req_use_item
    {
      get { return _req_use_item; }
      set { _req_use_item = value; }
    }
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"rsp_use_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspUseItem rsp_use_item
    {
      get { return _rsp_use_item; }
      set { _rsp_use_item = value; }
    }
    /// <summary>
    /// When a tag is absent, a reader leaves that slot null. This holds for tags 38 and 39 as for
    /// every payload, so code handling a response checks for null before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"req_get_building_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqGetBuildingList req_get_building_list
    {
      get { return _req_get_building_list; }
      set { _req_get_building_list = value; }
    }
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"rsp_get_building_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspGetBuildingList rsp_get_building_list
    {
      get { return _rsp_get_building_list; }
      set { _rsp_get_building_list = value; }
    }
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"req_training", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqTraining req_training
    {
      get { return _req_training; }
      set { _req_training = value; }
    }
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"rsp_training", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspTraining rsp_training
    {
      get { return _rsp_training; }
      set { _rsp_training = value; }
    }
    /// <summary>
    /// The wire carries only tags 42 and 43 for this pair. The property names matter only to C#
    /// callers and to schema output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"req_soldier_dissmiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqSoldierDismiss req_soldier_dissmiss
    {
      get { return _req_soldier_dissmiss; }
      set { _req_soldier_dissmiss = value; }
    }
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"rsp_soldier_dissmiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspSoldierDismiss rsp_soldier_dissmiss
    {
      get { return _rsp_soldier_dissmiss; }
      set { _rsp_soldier_dissmiss = value; }
    }
    /// <summary>
    /// req_army and rsp_army (44, 45) are distinct from the army-action pair at 8 and 9, and from
    /// rsp_armyinfo (15) and rsp_armyreturn (19). Each has its own slot and can be set
    /// independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"req_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqArmy req_army
    {
      get { return _req_army; }
      set { _req_army = value; }
    }
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"rsp_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspArmy rsp_army
    {
      get { return _rsp_army; }
      set { _rsp_army = value; }
    }
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"req_repair", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqRepair req_repair
    {
      get { return _req_repair; }
      set { _req_repair = value; }
    }
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"rsp_repair", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspRepair rsp_repair
    {
      get { return _rsp_repair; }
      set { _rsp_repair = value; }
    }
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"req_hurt_dismiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqHurtDismiss req_hurt_dismiss
    {
      get { return _req_hurt_dismiss; }
      set { _req_hurt_dismiss = value; }
    }
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"rsp_hurt_dismiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspHurtDismiss rsp_hurt_dismiss
    {
      get { return _rsp_hurt_dismiss; }
      set { _rsp_hurt_dismiss = value; }
    }
    /// <summary>
    /// Tags 46 to 51 hold the repair, hurt_dismiss and hipital pairs. In each, the request sits at
    /// the even tag and its response at the odd tag that follows.
    /// </summary>
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"req_hipital", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqHipital req_hipital
    {
      get { return _req_hipital; }
      set { _req_hipital = value; }
    }
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"rsp_hipital", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspHipital rsp_hipital
    {
      get { return _rsp_hipital; }
      set { _rsp_hipital = value; }
    }
    /// <summary>
    /// req_reseach, rsp_reseach, req_reseach_info and rsp_reseach_info occupy tags 52 to 55 in that
    /// order. The _info pair is a separate set of slots, so filling one pair does not fill the
    /// other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"req_reseach", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqReseach req_reseach
    {
      get { return _req_reseach; }
      set { _req_reseach = value; }
    }
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"rsp_reseach", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspReseach rsp_reseach
    {
      get { return _rsp_reseach; }
      set { _rsp_reseach = value; }
    }
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"req_reseach_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqReseachInfo req_reseach_info
    {
      get { return _req_reseach_info; }
      set { _req_reseach_info = value; }
    }
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"rsp_reseach_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspReseachInfo rsp_reseach_info
    {
      get { return _rsp_reseach_info; }
      set { _rsp_reseach_info = value; }
    }
    /// <summary>
    /// The herohistory pair sits at 56 and 57, and the award pair at 58 and 59; both follow the
    /// same request-then-response order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"req_get_herohistory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqGetHeroHistory req_get_herohistory
    {
      get { return _req_get_herohistory; }
      set { _req_get_herohistory = value; }
    }
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"rsp_get_herohistory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspGetHeroHistory rsp_get_herohistory
    {
      get { return _rsp_get_herohistory; }
      set { _rsp_get_herohistory = value; }
    }
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"req_get_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqGetAward req_get_award
    {
      get { return _req_get_award; }
      set { _req_get_award = value; }
    }
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"rsp_get_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspGetAward rsp_get_award
    {
      get { return _rsp_get_award; }
      set { _rsp_get_award = value; }
    }
    /// <summary>
    /// Four mission pairs occupy tags 60 to 67: the base pair, then begin, gift and refresh. Each
    /// is its own slot, so a message may carry, for example, rsp_mission and rsp_mission_gift
    /// together, and both are written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"req_mission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqMission req_mission
    {
      get { return _req_mission; }
      set { _req_mission = value; }
    }
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"rsp_mission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspMission rsp_mission
    {
      get { return _rsp_mission; }
      set { _rsp_mission = value; }
    }
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"req_mission_begin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqMissionBegin req_mission_begin
    {
      get { return _req_mission_begin; }
      set { _req_mission_begin = value; }
    }
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"rsp_mission_begin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspMissionBegin rsp_mission_begin
    {
      get { return _rsp_mission_begin; }
      set { _rsp_mission_begin = value; }
    }
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"req_mission_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqMissionGift req_mission_gift
    {
      get { return _req_mission_gift; }
      set { _req_mission_gift = value; }
    }
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"rsp_mission_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspMissionGift rsp_mission_gift
    {
      get { return _rsp_mission_gift; }
      set { _rsp_mission_gift = value; }
    }
    [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"req_mission_refresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqMissionRefresh req_mission_refresh
    {
      get { return _req_mission_refresh; }
      set { _req_mission_refresh = value; }
    }
    [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"rsp_mission_refresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspMissionRefresh rsp_mission_refresh
    {
      get { return _rsp_mission_refresh; }
      set { _rsp_mission_refresh = value; }
    }
    /// <summary>
    /// Defence slots run from 68 to 73 (build, dismiss, info), followed by the change_city_name
    /// pair at 74 and 75.
    /// </summary>
    [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"req_defence_build", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqDefenceBuild req_defence_build
    {
      get { return _req_defence_build; }
      set { _req_defence_build = value; }
    }
    [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"rsp_defence_build", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspDefenceBuild rsp_defence_build
    {
      get { return _rsp_defence_build; }
      set { _rsp_defence_build = value; }
    }
    [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"req_defence_dismiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqDefenceDismiss req_defence_dismiss
    {
      get { return _req_defence_dismiss; }
      set { _req_defence_dismiss = value; }
    }
    [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"rsp_defence_dismiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspDefenceDismiss rsp_defence_dismiss
    {
      get { return _rsp_defence_dismiss; }
      set { _rsp_defence_dismiss = value; }
    }
    [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"req_defence_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqDefenceInfo req_defence_info
    {
      get { return _req_defence_info; }
      set { _req_defence_info = value; }
    }
    [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"rsp_defence_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspDefenceInfo rsp_defence_info
    {
      get { return _rsp_defence_info; }
      set { _rsp_defence_info = value; }
    }
    [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"req_change_city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqChangeCityName req_change_city_name
    {
      get { return _req_change_city_name; }
      set { _req_change_city_name = value; }
    }
    [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"rsp_change_city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspChangeCityName rsp_change_city_name
    {
      get { return _rsp_change_city_name; }
      set { _rsp_change_city_name = value; }
    }
    /// <summary>
    /// Union slots start at 76 with a plain create_union pair at 76 and 77. After it, pairing by
    /// name stops, and many requests sit beside differently named notice or change slots.
    /// </summary>
    [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"req_create_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqCreateUnion req_create_union
    {
      get { return _req_create_union; }
      set { _req_create_union = value; }
    }
    [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"rsp_create_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspCreateUnion rsp_create_union
    {
      get { return _rsp_create_union; }
      set { _rsp_create_union = value; }
    }
    /// <summary>
    /// req_join_union (78) is followed by rsp_notice_join (79), not an rsp_join_union. Likewise,
    /// req_invite_union (80) sits next to rsp_notice_invite (81).
    /// </summary>
    [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name=@"req_join_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqJoinUnion req_join_union
    {
      get { return _req_join_union; }
      set { _req_join_union = value; }
    }
    [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"rsp_notice_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspNoticeJoin rsp_notice_join
    {
      get { return _rsp_notice_join; }
      set { _rsp_notice_join = value; }
    }
    [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"req_invite_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqInviteUnion req_invite_union
    {
      get { return _req_invite_union; }
      set { _req_invite_union = value; }
    }
    [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"rsp_notice_invite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspNoticeInvite rsp_notice_invite
    {
      get { return _rsp_notice_invite; }
      set { _rsp_notice_invite = value; }
    }
    /// <summary>
    /// The refusal slots pair req_refuse_invite (82) with rsp_notice_refuse_invite (83), and
    /// req_refuse_join (84) with rsp_notice_refuse_join (85).
    /// </summary>
    [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name=@"req_refuse_invite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqRefuseInvite req_refuse_invite
    {
      get { return _req_refuse_invite; }
      set { _req_refuse_invite = value; }
    }
    [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name=@"rsp_notice_refuse_invite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspNoticeRefuseInvite rsp_notice_refuse_invite
    {
      get { return _rsp_notice_refuse_invite; }
      set { _rsp_notice_refuse_invite = value; }
    }
    [global::ProtoBuf.ProtoMember(84, IsRequired = false, Name=@"req_refuse_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqRefuseJoin req_refuse_join
    {
      get { return _req_refuse_join; }
      set { _req_refuse_join = value; }
    }
    [global::ProtoBuf.ProtoMember(85, IsRequired = false, Name=@"rsp_notice_refuse_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspNoticeRefuseJoin rsp_notice_refuse_join
    {
      get { return _rsp_notice_refuse_join; }
      set { _rsp_notice_refuse_join = value; }
    }
    /// <summary>
    /// req_agree_invite (86) is followed by rsp_union_member_change (87), the only member-change
    /// slot in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(86, IsRequired = false, Name=@"req_agree_invite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqAgreeInvite req_agree_invite
    {
      get { return _req_agree_invite; }
      set { _req_agree_invite = value; }
    }
    [global::ProtoBuf.ProtoMember(87, IsRequired = false, Name=@"rsp_union_member_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspUnionMemberChange rsp_union_member_change
    {
      get { return _rsp_union_member_change; }
      set { _rsp_union_member_change = value; }
    }
    /// <summary>
    /// search_union (88, 89) and check_name (90, 91) return to same-name request and response
    /// pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(88, IsRequired = false, Name=@"req_search_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqSearchUnion req_search_union
    {
      get { return _req_search_union; }
      set { _req_search_union = value; }
    }
    [global::ProtoBuf.ProtoMember(89, IsRequired = false, Name=@"rsp_search_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspSearchUnion rsp_search_union
    {
      get { return _rsp_search_union; }
      set { _rsp_search_union = value; }
    }
    [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"req_check_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqCheckName req_check_name
    {
      get { return _req_check_name; }
      set { _req_check_name = value; }
    }
    [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"rsp_check_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspCheckName rsp_check_name
    {
      get { return _rsp_check_name; }
      set { _rsp_check_name = value; }
    }
    /// <summary>
    /// quit_union is a pair at 92 and 93. The next two, req_kick_member (94) and req_cancel_union
    /// (95), have no rsp_ slot of their own in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name=@"req_quit_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqQuitUnion req_quit_union
    {
      get { return _req_quit_union; }
      set { _req_quit_union = value; }
    }
    [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"rsp_quit_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspQuitUnion rsp_quit_union
    {
      get { return _rsp_quit_union; }
      set { _rsp_quit_union = value; }
    }
    [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name=@"req_kick_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqKickMember req_kick_member
    {
      get { return _req_kick_member; }
      set { _req_kick_member = value; }
    }
    [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name=@"req_cancel_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqCancelUnion req_cancel_union
    {
      get { return _req_cancel_union; }
      set { _req_cancel_union = value; }
    }
    /// <summary>
    /// req_union_army_help (96) sits beside rsp_union_help_army_change (97), and
    /// req_union_need_speed (98) beside rsp_union_speed_list_change (99).
    /// </summary>
    [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"req_union_army_help", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionArmyHelp req_union_army_help
    {
      get { return _req_union_army_help; }
      set { _req_union_army_help = value; }
    }
    [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"rsp_union_help_army_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspUnionHelpArmyChange rsp_union_help_army_change
    {
      get { return _rsp_union_help_army_change; }
      set { _rsp_union_help_army_change = value; }
    }
    [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"req_union_need_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionNeedSpeed req_union_need_speed
    {
      get { return _req_union_need_speed; }
      set { _req_union_need_speed = value; }
    }
    [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"rsp_union_speed_list_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspUnionSpeedListChange rsp_union_speed_list_change
    {
      get { return _rsp_union_speed_list_change; }
      set { _rsp_union_speed_list_change = value; }
    }
    /// <summary>
    /// req_union_speed (100) is request-only. Tag 100 still has a two-byte key: (100 &lt;&lt; 3) |
    /// 2 = 802.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"req_union_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionSpeed req_union_speed
    {
      get { return _req_union_speed; }
      set { _req_union_speed = value; }
    }
    /// <summary>
    /// refuse_speak (101, 102) and union_send_gift (103, 104) are same-name pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"req_refuse_speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqRefuseSpeak req_refuse_speak
    {
      get { return _req_refuse_speak; }
      set { _req_refuse_speak = value; }
    }
    [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"rsp_refuse_speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspRefuseSpeak rsp_refuse_speak
    {
      get { return _rsp_refuse_speak; }
      set { _rsp_refuse_speak = value; }
    }
    [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"req_union_send_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionSendGift req_union_send_gift
    {
      get { return _req_union_send_gift; }
      set { _req_union_send_gift = value; }
    }
    [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"rsp_union_send_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspUnionSendGift rsp_union_send_gift
    {
      get { return _rsp_union_send_gift; }
      set { _rsp_union_send_gift = value; }
    }
    /// <summary>
    /// req_union_change_level (105) has no rsp_ slot. Among the fight slots that follow,
    /// rsp_notice_union_fight (107) is the only response.
    /// </summary>
    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"req_union_change_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionChangeLevel req_union_change_level
    {
      get { return _req_union_change_level; }
      set { _req_union_change_level = value; }
    }
    [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"req_union_fight_begin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionFightBegin req_union_fight_begin
    {
      get { return _req_union_fight_begin; }
      set { _req_union_fight_begin = value; }
    }
    [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name=@"rsp_notice_union_fight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspNoticeUnionFight rsp_notice_union_fight
    {
      get { return _rsp_notice_union_fight; }
      set { _rsp_notice_union_fight = value; }
    }
    /// <summary>
    /// req_union_attack, req_union_fight_cancel and req_union_fight_pos_add take tags 108, 109 and
    /// 110, each without a matching rsp_ slot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name=@"req_union_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionAttack req_union_attack
    {
      get { return _req_union_attack; }
      set { _req_union_attack = value; }
    }
    [global::ProtoBuf.ProtoMember(109, IsRequired = false, Name=@"req_union_fight_cancel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionFightCancel req_union_fight_cancel
    {
      get { return _req_union_fight_cancel; }
      set { _req_union_fight_cancel = value; }
    }
    [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name=@"req_union_fight_pos_add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqUnionFightPosAdd req_union_fight_pos_add
    {
      get { return _req_union_fight_pos_add; }
      set { _req_union_fight_pos_add = value; }
    }
    /// <summary>
    /// change_leader is the last request pair, at 111 and 112. The key for 112 is (112 &lt;&lt; 3)
    /// | 2 = 898, still two bytes, since keys stay below 16384 up to tag 2047.
    /// </summary>
    [global::ProtoBuf.ProtoMember(111, IsRequired = false, Name=@"req_change_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdReqChangeLeader req_change_leader
    {
      get { return _req_change_leader; }
      set { _req_change_leader = value; }
    }
    [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name=@"rsp_change_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CmdRspChangeLeader rsp_change_leader
    {
      get { return _rsp_change_leader; }
      set { _rsp_change_leader = value; }
    }

    /// <summary>
    /// ext_info at 113 is optional like the payloads and is omitted while null. Its key is (113
    /// &lt;&lt; 3) | 2 = 906, encoded as the two bytes 0x8A 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name=@"ext_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CsExtInfo ext_info
    {
      get { return _ext_info; }
      set { _ext_info = value; }
    }

    /// <summary>
    /// ext_info1 at 114 has its own type, CsExtInfo1, so it is not interchangeable with ext_info.
    /// Both may be set at once, and both are then written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(114, IsRequired = false, Name=@"ext_info1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CsExtInfo1 ext_info1
    {
      get { return _ext_info1; }
      set { _ext_info1 = value; }
    }

    /// <summary>
    /// protobuf-net calls this to reach the store for fields whose tags match no member here. The
    /// library helper returns the current extensionObject. If that is null and createIfMissing is
    /// true, it creates a store and saves it in the field through the ref, so later calls see the
    /// same store. With createIfMissing false and nothing stored, it returns null, so a message
    /// with no unknown fields never allocates a store.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
