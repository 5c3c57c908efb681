/*
 * Defines CsExtInfo1, a protobuf-net message that works as an envelope: it holds 108 optional
 * sub-message slots, one for each field tag from 1 to 108, and most of them form request/response
 * pairs named for radar, hero, VIP, GM, buff, event, account, union, trade and bookmark commands.
 * A caller assigns the slot or slots it needs and passes the object to protobuf-net, which writes
 * only the non-null slots, each as a length-prefixed embedded message keyed by its tag. When
 * reading, protobuf-net sets the property whose tag it meets. The class keeps no state beyond its
 * backing fields, does no validation, and does not stop several slots being filled at once. Tags
 * it does not declare go into an extension object, so they survive a read followed by a write.
 */
namespace data
{
    /// <summary>
    /// Protobuf's wire format carries no type names, so the contract Name shows up only in schema
    /// output; the ProtoMember tags below decide what reaches the wire. Serializable separately
    /// lets .NET runtime serializers walk the private backing fields, which has nothing to do with
    /// the protobuf path. The global:: prefixes make System and ProtoBuf resolve from the root
    /// namespace, so a nested namespace with the same name cannot capture them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CsExtInfo1")]
    public class CsExtInfo1 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The constructor leaves every slot and the extension holder null, so a fresh instance
        /// encodes to an empty message of zero bytes. protobuf-net can use this parameterless
        /// constructor to create the object during deserialization, before it assigns members from
        /// the tags it reads.
        /// </summary>
        public CsExtInfo1() {}

        /// <summary>
        /// Backing field for tag 1. Like every slot in this class, it starts null and stays null
        /// unless a caller assigns it or an incoming message carries this tag.
        /// </summary>
        private CmdRspRadarInfoChange _rsp_radar_info_change;
        /// <summary>
        /// Tag 1 is this member's wire identity. Its key is (1 &lt;&lt; 3) | 2 = 10, where wire
        /// type 2 means length-delimited, which is how DataFormat.Default encodes an embedded
        /// message. The Name string only feeds schema output, so renaming the C# property keeps
        /// wire compatibility, but changing the number breaks every peer that reads or writes this
        /// field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rsp_radar_info_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspRadarInfoChange rsp_radar_info_change
        {
            // These accessors do no checks and make no copies. The getter returns the stored
            // reference, so mutating the returned object changes what this envelope will serialize
            // next.
            get { return _rsp_radar_info_change; }
            // Assigning null clears the slot. protobuf-net cannot encode a null reference, so a
            // null slot is simply left out of the output, and a reader sees the field as absent.
            set { _rsp_radar_info_change = value; }
        }
        private CmdReqRadarDesc _req_radar_desc;
        /// <summary>
        /// Tags 2 and 3 carry the radar description request and its response. Throughout the class
        /// a request usually sits at tag N and its response at N+1, but that pairing is only a
        /// naming pattern; nothing here links the two or requires both to be set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="req_radar_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqRadarDesc req_radar_desc
        {
            // Returns null when tag 2 was absent from the last message read into this instance.
            // Callers that dispatch on the envelope therefore test each slot for null before using
            // it.
            get { return _req_radar_desc; }
            set { _req_radar_desc = value; }
        }
        private CmdRspRadarDesc _rsp_radar_desc;
        /// <summary>
        /// The response for the radar description sits one tag after its request. As with every
        /// member, the slot is filled only if the sender set it; protobuf-net never fills it in by
        /// itself.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="rsp_radar_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspRadarDesc rsp_radar_desc
        {
            get { return _rsp_radar_desc; }
            set { _rsp_radar_desc = value; }
        }
        private CmdRspHeroEnergyChange _rsp_hero_energy_change;
        /// <summary>
        /// Tag 4 has no request counterpart in this class. A reader receiving it must handle it
        /// without any matching req_ slot having been sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="rsp_hero_energy_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspHeroEnergyChange rsp_hero_energy_change
        {
            get { return _rsp_hero_energy_change; }
            set { _rsp_hero_energy_change = value; }
        }
        private CmdReqHeroSkillClear _req_hero_skill_clear;
        /// <summary>
        /// Tags 5 and 6 form the hero skill clear request/response pair. Both are optional, so an
        /// envelope may carry either one, both, or neither.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="req_hero_skill_clear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqHeroSkillClear req_hero_skill_clear
        {
            get { return _req_hero_skill_clear; }
            set { _req_hero_skill_clear = value; }
        }
        private CmdRspHeroSkillClear _rsp_hero_skill_clear;
        /// <summary>
        /// IsRequired = false means protobuf-net raises no error when tag 6 is missing on read. The
        /// property stays at its constructor value of null in that case.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="rsp_hero_skill_clear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspHeroSkillClear rsp_hero_skill_clear
        {
            get { return _rsp_hero_skill_clear; }
            set { _rsp_hero_skill_clear = value; }
        }
        private CmdReqGetReplyComment _req_get_reply_comment;
        /// <summary>
        /// Tags 7 and 8 carry the reply comment fetch pair. If tag 7 appears more than once in one
        /// input stream, protobuf-net merges the later payload into the instance already stored
        /// here instead of replacing it, following protobuf's rule for repeated embedded-message
        /// fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="req_get_reply_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetReplyComment req_get_reply_comment
        {
            get { return _req_get_reply_comment; }
            set { _req_get_reply_comment = value; }
        }
        private CmdRspGetReplyComment _rsp_get_reply_comment;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="rsp_get_reply_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetReplyComment rsp_get_reply_comment
        {
            get { return _rsp_get_reply_comment; }
            set { _rsp_get_reply_comment = value; }
        }
        private CmdRspNoticeMissionComplete _rsp_notice_mission_complete;
        /// <summary>
        /// Tag 9 is another response-only slot with no req_ partner in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="rsp_notice_mission_complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspNoticeMissionComplete rsp_notice_mission_complete
        {
            get { return _rsp_notice_mission_complete; }
            set { _rsp_notice_mission_complete = value; }
        }
        private CmdReqAddVipPoints _req_add_vip_points;
        /// <summary>
        /// Tags 10 and 11 carry the VIP points pair, and tags 12 to 15 carry two more VIP pairs.
        /// The property type is the contract: protobuf-net reads the payload under tag 10 as
        /// CmdReqAddVipPoints regardless of what the sender meant, so both sides must agree on the
        /// tag-to-type mapping.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="req_add_vip_points", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqAddVipPoints req_add_vip_points
        {
            get { return _req_add_vip_points; }
            set { _req_add_vip_points = value; }
        }
        private CmdRspAddVipPoints _rsp_add_vip_points;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="rsp_add_vip_points", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspAddVipPoints rsp_add_vip_points
        {
            get { return _rsp_add_vip_points; }
            set { _rsp_add_vip_points = value; }
        }
        private CmdReqVipOn _req_vip_on;
        /// <summary>
        /// DefaultValue(null) tells protobuf-net that null is the default. For these
        /// reference-typed slots null is skipped anyway, so the attribute mainly records that null
        /// stands for "not sent".
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="req_vip_on", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqVipOn req_vip_on
        {
            get { return _req_vip_on; }
            set { _req_vip_on = value; }
        }
        private CmdRspVipOn _rsp_vip_on;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="rsp_vip_on", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspVipOn rsp_vip_on
        {
            get { return _rsp_vip_on; }
            set { _rsp_vip_on = value; }
        }
        private CmdReqGetVipInfo _req_get_vip_info;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="req_get_vip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetVipInfo req_get_vip_info
        {
            get { return _req_get_vip_info; }
            set { _req_get_vip_info = value; }
        }
        private CmdRspGetVipInfo _rsp_get_vip_info;
        /// <summary>
        /// Tag 15 is the last tag whose key fits in one byte: (15 &lt;&lt; 3) | 2 = 122, which is
        /// below the 128 limit of a single varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="rsp_get_vip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetVipInfo rsp_get_vip_info
        {
            get { return _rsp_get_vip_info; }
            set { _rsp_get_vip_info = value; }
        }
        private CmdReqGM _req_gm;
        /// <summary>
        /// From tag 16 on, the key needs two bytes: (16 &lt;&lt; 3) | 2 = 130, which is above 127
        /// and spills into a second varint byte. Tags up to 2047 stay at two bytes, so every member
        /// from here to tag 108 costs one more byte per occurrence than tags 1 to 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="req_gm", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGM req_gm
        {
            get { return _req_gm; }
            set { _req_gm = value; }
        }
        private CmdRspGM _rsp_gm;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="rsp_gm", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGM rsp_gm
        {
            get { return _rsp_gm; }
            set { _rsp_gm = value; }
        }
        private CmdReqGetGmInfo _req_get_gm_info;
        /// <summary>
        /// Tags 18 and 19 carry the GM info fetch pair, which is separate from the req_gm/rsp_gm
        /// pair at tags 16 and 17. Each pair has its own slots and its own types.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="req_get_gm_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetGmInfo req_get_gm_info
        {
            get { return _req_get_gm_info; }
            set { _req_get_gm_info = value; }
        }
        private CmdRspGetGmInfo _rsp_get_gm_info;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="rsp_get_gm_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetGmInfo rsp_get_gm_info
        {
            get { return _rsp_get_gm_info; }
            set { _rsp_get_gm_info = value; }
        }
        private CmdReqAddBuff _req_add_buff;
        /// <summary>
        /// Tags 20 and 21 carry the buff add pair. Tag 22 follows as a notice-style response with
        /// no request, so buff updates can arrive without being asked for.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="req_add_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqAddBuff req_add_buff
        {
            get { return _req_add_buff; }
            set { _req_add_buff = value; }
        }
        private CmdRspAddBuff _rsp_add_buff;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="rsp_add_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspAddBuff rsp_add_buff
        {
            get { return _rsp_add_buff; }
            set { _rsp_add_buff = value; }
        }
        private CmdRspNoticeBuffChange _rsp_notice_buff_change;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="rsp_notice_buff_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspNoticeBuffChange rsp_notice_buff_change
        {
            get { return _rsp_notice_buff_change; }
            set { _rsp_notice_buff_change = value; }
        }
        private CmdReqBuildingStop _req_building_stop;
        /// <summary>
        /// Tags 23 to 26 carry two stop pairs, one for buildings and one for progress. They are
        /// independent slots, so an envelope can carry both without conflict.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="req_building_stop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqBuildingStop req_building_stop
        {
            get { return _req_building_stop; }
            set { _req_building_stop = value; }
        }
        private CmdRspBuildingStop _rsp_building_stop;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="rsp_building_stop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspBuildingStop rsp_building_stop
        {
            get { return _rsp_building_stop; }
            set { _rsp_building_stop = value; }
        }
        private CmdReqProgressStop _req_progress_stop;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="req_progress_stop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqProgressStop req_progress_stop
        {
            get { return _req_progress_stop; }
            set { _req_progress_stop = value; }
        }
        private CmdRspProgressStop _rsp_progress_stop;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="rsp_progress_stop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspProgressStop rsp_progress_stop
        {
            get { return _rsp_progress_stop; }
            set { _rsp_progress_stop = value; }
        }
        private CmdReqUpdateDeviceID _req_update_deviceid;
        /// <summary>
        /// The Name string is written exactly as "req_update_deviceid", and it matches the property
        /// rather than the CmdReqUpdateDeviceID type. Only tag 27 matters on the wire, and tag 28
        /// holds the response.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name="req_update_deviceid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqUpdateDeviceID req_update_deviceid
        {
            get { return _req_update_deviceid; }
            set { _req_update_deviceid = value; }
        }
        private CmdRspUpdateDeviceID _rsp_update_deviceid;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name="rsp_update_deviceid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspUpdateDeviceID rsp_update_deviceid
        {
            get { return _rsp_update_deviceid; }
            set { _rsp_update_deviceid = value; }
        }
        private CmdReqGetEventInfo _req_get_event_info;
        /// <summary>
        /// Tags 29 to 32 carry two event pairs, a single-event fetch and a list fetch. The list
        /// pair is a different slot from the tool event-list pair at tags 84 and 85.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name="req_get_event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetEventInfo req_get_event_info
        {
            get { return _req_get_event_info; }
            set { _req_get_event_info = value; }
        }
        private CmdRspGetEventInfo _rsp_get_event_info;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name="rsp_get_event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetEventInfo rsp_get_event_info
        {
            get { return _rsp_get_event_info; }
            set { _rsp_get_event_info = value; }
        }
        private CmdReqGetEventList _req_get_event_list;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name="req_get_event_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetEventList req_get_event_list
        {
            get { return _req_get_event_list; }
            set { _req_get_event_list = value; }
        }
        private CmdRspGetEventList _rsp_get_event_list;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name="rsp_get_event_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetEventList rsp_get_event_list
        {
            get { return _rsp_get_event_list; }
            set { _rsp_get_event_list = value; }
        }
        private CmdReqFightTryRelease _req_fight_try_release;
        /// <summary>
        /// Tags 33 and 34 are request-only slots with no rsp_ partner in this class. Tag 35, which
        /// follows them, is a response-only status change slot.
        /// </summary>
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name="req_fight_try_release", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqFightTryRelease req_fight_try_release
        {
            get { return _req_fight_try_release; }
            set { _req_fight_try_release = value; }
        }
        private CmdReqHeroPrisonReturn _req_hero_prison_return;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name="req_hero_prison_return", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqHeroPrisonReturn req_hero_prison_return
        {
            get { return _req_hero_prison_return; }
            set { _req_hero_prison_return = value; }
        }
        private CmdRspHeroStatusChange _rsp_hero_status_change;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name="rsp_hero_status_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspHeroStatusChange rsp_hero_status_change
        {
            get { return _rsp_hero_status_change; }
            set { _rsp_hero_status_change = value; }
        }
        private CmdReqRegist _req_regist;
        /// <summary>
        /// Tags 36 to 41 carry three account-related pairs: register, change account info and login
        /// check. The Name strings keep the spelling "accout" used by the property and type names,
        /// and that spelling must match any schema the peer uses.
        /// </summary>
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name="req_regist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqRegist req_regist
        {
            get { return _req_regist; }
            set { _req_regist = value; }
        }
        private CmdRspRegist _rsp_regist;
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name="rsp_regist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspRegist rsp_regist
        {
            get { return _rsp_regist; }
            set { _rsp_regist = value; }
        }
        private CmdReqChangeAccoutInfo _req_change_accout_info;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name="req_change_accout_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqChangeAccoutInfo req_change_accout_info
        {
            get { return _req_change_accout_info; }
            set { _req_change_accout_info = value; }
        }
        private CmdRspChangeAccoutInfo _rsp_change_accout_info;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name="rsp_change_accout_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspChangeAccoutInfo rsp_change_accout_info
        {
            get { return _rsp_change_accout_info; }
            set { _rsp_change_accout_info = value; }
        }
        private CmdReqCheckLogin _req_check_login;
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name="req_check_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqCheckLogin req_check_login
        {
            get { return _req_check_login; }
            set { _req_check_login = value; }
        }
        private CmdRspCheckLogin _rsp_check_login;
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name="rsp_check_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspCheckLogin rsp_check_login
        {
            get { return _rsp_check_login; }
            set { _rsp_check_login = value; }
        }
        private CmdReqMailSysInsert _req_mail_sys_insert;
        /// <summary>
        /// Tag 42 is request-only, and tags 43 and 44 are response-only slots. This run of the tag
        /// list does not follow the req/rsp alternation used elsewhere.
        /// </summary>
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name="req_mail_sys_insert", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqMailSysInsert req_mail_sys_insert
        {
            get { return _req_mail_sys_insert; }
            set { _req_mail_sys_insert = value; }
        }
        private CmdRspAwardRsp _rsp_award_rsp;
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name="rsp_award_rsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspAwardRsp rsp_award_rsp
        {
            get { return _rsp_award_rsp; }
            set { _rsp_award_rsp = value; }
        }
        private CmdRspNoticeEventPoints _rsp_notice_event_points;
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name="rsp_notice_event_points", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspNoticeEventPoints rsp_notice_event_points
        {
            get { return _rsp_notice_event_points; }
            set { _rsp_notice_event_points = value; }
        }
        private CmdReqHelpArmyChange _req_help_army_change;
        /// <summary>
        /// Tag 45 has no response slot. Tags 46 to 49 carry the buy result and trade sequence
        /// pairs.
        /// </summary>
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name="req_help_army_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqHelpArmyChange req_help_army_change
        {
            get { return _req_help_army_change; }
            set { _req_help_army_change = value; }
        }
        private CmdReqGetBuyResult _req_get_buy_result;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name="req_get_buy_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetBuyResult req_get_buy_result
        {
            get { return _req_get_buy_result; }
            set { _req_get_buy_result = value; }
        }
        private CmdRspGetBuyResult _rsp_get_buy_result;
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name="rsp_get_buy_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetBuyResult rsp_get_buy_result
        {
            get { return _rsp_get_buy_result; }
            set { _rsp_get_buy_result = value; }
        }
        private CmdReqCreatTradeSeq _req_create_trade_seq;
        /// <summary>
        /// The type is CmdReqCreatTradeSeq, while the property and Name use "create". The differing
        /// spellings do not matter on the wire, because only tag 48 identifies the field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name="req_create_trade_seq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqCreatTradeSeq req_create_trade_seq
        {
            get { return _req_create_trade_seq; }
            set { _req_create_trade_seq = value; }
        }
        private CmdRspCreatTradeSeq _rsp_create_trade_seq;
        [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name="rsp_create_trade_seq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspCreatTradeSeq rsp_create_trade_seq
        {
            get { return _rsp_create_trade_seq; }
            set { _rsp_create_trade_seq = value; }
        }
        private CmdReqCashStore _req_cash_store;
        /// <summary>
        /// Tags 50 to 53 carry the cash store and bank info pairs. Each response sits one tag after
        /// its request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name="req_cash_store", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqCashStore req_cash_store
        {
            get { return _req_cash_store; }
            set { _req_cash_store = value; }
        }
        private CmdRspCashStore _rsp_cash_store;
        [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name="rsp_cash_store", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspCashStore rsp_cash_store
        {
            get { return _rsp_cash_store; }
            set { _rsp_cash_store = value; }
        }
        private CmdReqGetBankInfo _req_get_bank_info;
        [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name="req_get_bank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetBankInfo req_get_bank_info
        {
            get { return _req_get_bank_info; }
            set { _req_get_bank_info = value; }
        }
        private CmdRspGetBankInfo _rsp_get_bank_info;
        [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name="rsp_get_bank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetBankInfo rsp_get_bank_info
        {
            get { return _rsp_get_bank_info; }
            set { _rsp_get_bank_info = value; }
        }
        private CmdReqForceQuitUnion _req_force_quit_union;
        /// <summary>
        /// Tags 54, 55 and 56 are three request-only union slots. Tag 57 is a response-only notice
        /// for union score changes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name="req_force_quit_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqForceQuitUnion req_force_quit_union
        {
            get { return _req_force_quit_union; }
            set { _req_force_quit_union = value; }
        }
        private CmdReqBeSendUnionMail _req_be_send_union_mail;
        [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name="req_be_send_union_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqBeSendUnionMail req_be_send_union_mail
        {
            get { return _req_be_send_union_mail; }
            set { _req_be_send_union_mail = value; }
        }
        private CmdReqUnionAddScore _req_union_add_score;
        [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name="req_union_add_score", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqUnionAddScore req_union_add_score
        {
            get { return _req_union_add_score; }
            set { _req_union_add_score = value; }
        }
        private CmdRspNoticeUnionScoreChange _rsp_notice_union_score_change;
        [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name="rsp_notice_union_score_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspNoticeUnionScoreChange rsp_notice_union_score_change
        {
            get { return _rsp_notice_union_score_change; }
            set { _rsp_notice_union_score_change = value; }
        }
        private CmdReqChangeUserName _req_change_user_name;
        /// <summary>
        /// Tags 58 to 61 carry user name and user picture change pairs. Tag 62 after them is a
        /// response-only slot.
        /// </summary>
        [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name="req_change_user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqChangeUserName req_change_user_name
        {
            get { return _req_change_user_name; }
            set { _req_change_user_name = value; }
        }
        private CmdRspChangeUserName _rsp_change_user_name;
        [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name="rsp_change_user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspChangeUserName rsp_change_user_name
        {
            get { return _rsp_change_user_name; }
            set { _rsp_change_user_name = value; }
        }
        private CmdReqChangeUserPic _req_change_user_pic;
        [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name="req_change_user_pic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqChangeUserPic req_change_user_pic
        {
            get { return _req_change_user_pic; }
            set { _req_change_user_pic = value; }
        }
        private CmdRspChangeUserPic _rsp_change_user_pic;
        [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name="rsp_change_user_pic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspChangeUserPic rsp_change_user_pic
        {
            get { return _rsp_change_user_pic; }
            set { _rsp_change_user_pic = value; }
        }
        private CmdRspMonsterAwardInfo _rsp_monster_award_info;
        [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name="rsp_monster_award_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspMonsterAwardInfo rsp_monster_award_info
        {
            get { return _rsp_monster_award_info; }
            set { _rsp_monster_award_info = value; }
        }
        private CmdReqSpecialRank _req_special_rank;
        /// <summary>
        /// Tags 63 and 64 carry the special rank pair. Both key bytes already take two bytes, as
        /// for every tag above 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name="req_special_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqSpecialRank req_special_rank
        {
            get { return _req_special_rank; }
            set { _req_special_rank = value; }
        }
        private CmdRspSpecialRank _rsp_special_rank;
        [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name="rsp_special_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspSpecialRank rsp_special_rank
        {
            get { return _rsp_special_rank; }
            set { _rsp_special_rank = value; }
        }
        private CmdNoticeEquitTimeOut _rsp_notice_equit_timeout;
        /// <summary>
        /// The property uses the rsp_ prefix, but its type is CmdNoticeEquitTimeOut, without Rsp in
        /// its name. Only tag 65 ties the slot to the wire, so the property name and type name can
        /// follow different patterns without effect.
        /// </summary>
        [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name="rsp_notice_equit_timeout", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdNoticeEquitTimeOut rsp_notice_equit_timeout
        {
            get { return _rsp_notice_equit_timeout; }
            set { _rsp_notice_equit_timeout = value; }
        }
        private CmdReqAskHelpArmyBack _req_ask_help_army_back;
        /// <summary>
        /// Tags 66 to 68 form a request, its response, and a further response-only slot. A reader
        /// may therefore receive the rsp_help_army_back slot without having sent
        /// req_ask_help_army_back.
        /// </summary>
        [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name="req_ask_help_army_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqAskHelpArmyBack req_ask_help_army_back
        {
            get { return _req_ask_help_army_back; }
            set { _req_ask_help_army_back = value; }
        }
        private CmdRspAskHelpArmyBack _rsp_ask_help_army_back;
        [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name="rsp_ask_help_army_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspAskHelpArmyBack rsp_ask_help_army_back
        {
            get { return _rsp_ask_help_army_back; }
            set { _rsp_ask_help_army_back = value; }
        }
        private CmdRspHelpArmyBack _rsp_help_army_back;
        [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name="rsp_help_army_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspHelpArmyBack rsp_help_army_back
        {
            get { return _rsp_help_army_back; }
            set { _rsp_help_army_back = value; }
        }
        private CmdReqGetUnionList _req_get_union_list;
        /// <summary>
        /// Tags 69 and 70 carry the union list pair. Tag 71 after them is another request-only
        /// slot.
        /// </summary>
        [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name="req_get_union_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetUnionList req_get_union_list
        {
            get { return _req_get_union_list; }
            set { _req_get_union_list = value; }
        }
        private CmdRspGetUnionList _rsp_get_union_list;
        [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name="rsp_get_union_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetUnionList rsp_get_union_list
        {
            get { return _rsp_get_union_list; }
            set { _rsp_get_union_list = value; }
        }
        private CmdReqSourceArmyBack _req_source_army_back;
        [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name="req_source_army_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqSourceArmyBack req_source_army_back
        {
            get { return _req_source_army_back; }
            set { _req_source_army_back = value; }
        }
        private CmdReqLoginGift _req_login_gift;
        /// <summary>
        /// Tags 72 to 77 carry three consecutive request/response pairs: login gift, heart and user
        /// notice.
        /// </summary>
        [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name="req_login_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqLoginGift req_login_gift
        {
            get { return _req_login_gift; }
            set { _req_login_gift = value; }
        }
        private CmdRspLoginGift _rsp_login_gift;
        [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name="rsp_login_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspLoginGift rsp_login_gift
        {
            get { return _rsp_login_gift; }
            set { _rsp_login_gift = value; }
        }
        private CmdReqHeart _req_heart;
        [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name="req_heart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqHeart req_heart
        {
            get { return _req_heart; }
            set { _req_heart = value; }
        }
        private CmdRspHeart _rsp_heart;
        [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name="rsp_heart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspHeart rsp_heart
        {
            get { return _rsp_heart; }
            set { _rsp_heart = value; }
        }
        private CmdReqChangeUserNotice _req_change_user_notice;
        [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name="req_change_user_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqChangeUserNotice req_change_user_notice
        {
            get { return _req_change_user_notice; }
            set { _req_change_user_notice = value; }
        }
        private CmdRspChangeUserNotice _rsp_change_user_notice;
        [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name="rsp_change_user_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspChangeUserNotice rsp_change_user_notice
        {
            get { return _rsp_change_user_notice; }
            set { _rsp_change_user_notice = value; }
        }
        private CmdReqGetUnionMember _req_get_union_member;
        /// <summary>
        /// Tag 78 is request-only. Tags 79 and 80 then resume the request/response pattern for the
        /// union nickname fetch.
        /// </summary>
        [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name="req_get_union_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetUnionMember req_get_union_member
        {
            get { return _req_get_union_member; }
            set { _req_get_union_member = value; }
        }
        private CmdReqGetUnionNick _req_get_union_nick;
        [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name="req_get_union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetUnionNick req_get_union_nick
        {
            get { return _req_get_union_nick; }
            set { _req_get_union_nick = value; }
        }
        private CmdRspGetUnionNick _rsp_get_union_nick;
        [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name="rsp_get_union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetUnionNick rsp_get_union_nick
        {
            get { return _rsp_get_union_nick; }
            set { _rsp_get_union_nick = value; }
        }
        private CmdReqKing _req_king;
        /// <summary>
        /// Tags 81 and 82 carry the king pair. Tag 83, after them, is response-only.
        /// </summary>
        [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name="req_king", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqKing req_king
        {
            get { return _req_king; }
            set { _req_king = value; }
        }
        private CmdRspKing _rsp_king;
        [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name="rsp_king", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspKing rsp_king
        {
            get { return _rsp_king; }
            set { _rsp_king = value; }
        }
        private CmdRspVersionRefresh _rsp_version;
        /// <summary>
        /// The property is named rsp_version, while its type is CmdRspVersionRefresh. The Name
        /// string "rsp_version" follows the property, and tag 83 is what peers must agree on.
        /// </summary>
        [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name="rsp_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspVersionRefresh rsp_version
        {
            get { return _rsp_version; }
            set { _rsp_version = value; }
        }
        private CmdReqToolGetEventList _req_tool_get_event_list;
        /// <summary>
        /// Tags 84 and 85 carry a tool event-list pair that is separate from the event-list pair at
        /// tags 31 and 32. Their types differ as well, so the two cannot be swapped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(84, IsRequired = false, Name="req_tool_get_event_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqToolGetEventList req_tool_get_event_list
        {
            get { return _req_tool_get_event_list; }
            set { _req_tool_get_event_list = value; }
        }
        private CmdRspToolGetEventList _rsp_tool_get_event_list;
        [global::ProtoBuf.ProtoMember(85, IsRequired = false, Name="rsp_tool_get_event_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspToolGetEventList rsp_tool_get_event_list
        {
            get { return _rsp_tool_get_event_list; }
            set { _rsp_tool_get_event_list = value; }
        }
        private CmdReqGuideSet _req_guide_set;
        /// <summary>
        /// Tags 86 to 89 carry the guide set and union gift history pairs. For tags 88 and 89 the
        /// property names drop the "get" that appears in the type names.
        /// </summary>
        [global::ProtoBuf.ProtoMember(86, IsRequired = false, Name="req_guide_set", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGuideSet req_guide_set
        {
            get { return _req_guide_set; }
            set { _req_guide_set = value; }
        }
        private CmdRspGuideSet _rsp_guide_set;
        [global::ProtoBuf.ProtoMember(87, IsRequired = false, Name="rsp_guide_set", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGuideSet rsp_guide_set
        {
            get { return _rsp_guide_set; }
            set { _rsp_guide_set = value; }
        }
        private CmdReqGetUnionGiftHistory _req_union_gift_history;
        [global::ProtoBuf.ProtoMember(88, IsRequired = false, Name="req_union_gift_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetUnionGiftHistory req_union_gift_history
        {
            get { return _req_union_gift_history; }
            set { _req_union_gift_history = value; }
        }
        private CmdRspGetUnionGiftHistory _rsp_union_gift_history;
        [global::ProtoBuf.ProtoMember(89, IsRequired = false, Name="rsp_union_gift_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetUnionGiftHistory rsp_union_gift_history
        {
            get { return _rsp_union_gift_history; }
            set { _rsp_union_gift_history = value; }
        }
        private CmdReqGetAwardInfo _req_get_award_info;
        [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name="req_get_award_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetAwardInfo req_get_award_info
        {
            get { return _req_get_award_info; }
            set { _req_get_award_info = value; }
        }
        private CmdRspGetAwardInfo _rsp_get_award_info;
        [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name="rsp_get_award_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetAwardInfo rsp_get_award_info
        {
            get { return _rsp_get_award_info; }
            set { _rsp_get_award_info = value; }
        }
        private CmdReqGetSysRward _req_get_sys_reward;
        /// <summary>
        /// The type spells "Rward" and the property and Name spell "reward". Tag 92 is what matters
        /// on the wire, and tag 93 holds the response.
        /// </summary>
        [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name="req_get_sys_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetSysRward req_get_sys_reward
        {
            get { return _req_get_sys_reward; }
            set { _req_get_sys_reward = value; }
        }
        private CmdRspGetSysRward _rsp_get_sys_reward;
        [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name="rsp_get_sys_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetSysRward rsp_get_sys_reward
        {
            get { return _rsp_get_sys_reward; }
            set { _rsp_get_sys_reward = value; }
        }
        private CmdRspNotice _rsp_notice;
        /// <summary>
        /// Tag 94 is a response-only slot for a general notice.
        /// </summary>
        [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name="rsp_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspNotice rsp_notice
        {
            get { return _rsp_notice; }
            set { _rsp_notice = value; }
        }
        private CmdReqAddBookmarkCap _req_add_bookmark_cap;
        /// <summary>
        /// Tags 95 to 104 form five bookmark request/response pairs: capacity, add, delete, change
        /// and list fetch. Each response sits one tag after its request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name="req_add_bookmark_cap", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqAddBookmarkCap req_add_bookmark_cap
        {
            get { return _req_add_bookmark_cap; }
            set { _req_add_bookmark_cap = value; }
        }
        private CmdRspAddBookmarkCap _rsp_add_bookmark_cap;
        [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name="rsp_add_bookmark_cap", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspAddBookmarkCap rsp_add_bookmark_cap
        {
            get { return _rsp_add_bookmark_cap; }
            set { _rsp_add_bookmark_cap = value; }
        }
        private CmdReqAddBookmark _req_add_bookmark;
        [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name="req_add_bookmark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqAddBookmark req_add_bookmark
        {
            get { return _req_add_bookmark; }
            set { _req_add_bookmark = value; }
        }
        private CmdRspAddBookmark _rsp_add_bookmark;
        [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name="rsp_add_bookmark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspAddBookmark rsp_add_bookmark
        {
            get { return _rsp_add_bookmark; }
            set { _rsp_add_bookmark = value; }
        }
        private CmdReqDeleteBookmark _req_delete_bookmark;
        [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name="req_delete_bookmark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqDeleteBookmark req_delete_bookmark
        {
            get { return _req_delete_bookmark; }
            set { _req_delete_bookmark = value; }
        }
        private CmdRspDeleteBookmark _rsp_delete_bookmark;
        /// <summary>
        /// Tag 100 is the first three-digit tag. Its key (100 &lt;&lt; 3) | 2 = 802 still encodes
        /// in two varint bytes, like every tag from 16 up to 2047.
        /// </summary>
        [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name="rsp_delete_bookmark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspDeleteBookmark rsp_delete_bookmark
        {
            get { return _rsp_delete_bookmark; }
            set { _rsp_delete_bookmark = value; }
        }
        private CmdReqChangeBookmark _req_change_bookmark;
        [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name="req_change_bookmark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqChangeBookmark req_change_bookmark
        {
            get { return _req_change_bookmark; }
            set { _req_change_bookmark = value; }
        }
        private CmdRspChangeBookmark _rsp_change_bookmark;
        [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name="rsp_change_bookmark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspChangeBookmark rsp_change_bookmark
        {
            get { return _rsp_change_bookmark; }
            set { _rsp_change_bookmark = value; }
        }
        private CmdReqGetBookmarkList _req_get_bookmark_list;
        [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name="req_get_bookmark_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqGetBookmarkList req_get_bookmark_list
        {
            get { return _req_get_bookmark_list; }
            set { _req_get_bookmark_list = value; }
        }
        private CmdRspGetBookmarkList _rsp_get_bookmark_list;
        [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name="rsp_get_bookmark_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspGetBookmarkList rsp_get_bookmark_list
        {
            get { return _rsp_get_bookmark_list; }
            set { _rsp_get_bookmark_list = value; }
        }
        private CmdReqMonsterInsideAttack _req_monster_inside_attack;
        /// <summary>
        /// Tags 105 and 106 carry the inside-attack monster pair.
        /// </summary>
        [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name="req_monster_inside_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqMonsterInsideAttack req_monster_inside_attack
        {
            get { return _req_monster_inside_attack; }
            set { _req_monster_inside_attack = value; }
        }
        private CmdRspMonsterInsideAttack _rsp_monster_inside_attack;
        [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name="rsp_monster_inside_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspMonsterInsideAttack rsp_monster_inside_attack
        {
            get { return _rsp_monster_inside_attack; }
            set { _rsp_monster_inside_attack = value; }
        }
        private CmdReqChangeUnionNotice _req_change_union_notice;
        /// <summary>
        /// Tags 107 and 108 carry the union notice change pair. 108 is the highest tag declared
        /// here, and its key (108 &lt;&lt; 3) | 2 = 866 takes two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name="req_change_union_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdReqChangeUnionNotice req_change_union_notice
        {
            get { return _req_change_union_notice; }
            set { _req_change_union_notice = value; }
        }
        private CmdRspChangeUnionNotice _rsp_change_union_notice;
        [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name="rsp_change_union_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CmdRspChangeUnionNotice rsp_change_union_notice
        {
            get { return _rsp_change_union_notice; }
            set { _rsp_change_union_notice = value; }
        }
        /// <summary>
        /// This field holds raw wire data for any tag the class does not declare, meaning anything
        /// outside 1 to 108. Unknown fields from a peer with a larger schema are therefore kept
        /// through a read followed by a write. It stays null until protobuf-net first asks for it
        /// with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference. The static helper checks the ref field: if the field is null and
        /// createIfMissing is true, it creates an extension and stores it back through the ref;
        /// otherwise it returns the current value, which can be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
