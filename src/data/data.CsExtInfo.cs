/*
 * Holds one envelope message for the protobuf-net serializer, made of 126 optional sub-messages,
 * each named with a req_ or rsp_ prefix and bound to its own tag from 1 to 126. A sender fills in
 * the members it needs and leaves the rest null. When serializing, protobuf-net reads the
 * ProtoMember attributes and writes each non-null member as a length-delimited embedded message
 * keyed by its tag, skipping null ones. When deserializing, it builds the object for each tag it
 * meets and stores it through the matching setter. Tags it does not recognise are kept in the
 * extension object exposed through IExtensible, so a read followed by a rewrite keeps them. No
 * member depends on another, and no call order is needed beyond constructing the object.
 */
namespace data
{
  /// <summary>
  /// Serializable marks the type for .NET runtime serializers, and ProtoContract registers it with
  /// protobuf-net. The Name given here is the message name protobuf-net uses when it describes the
  /// contract, for instance in an exported .proto schema. It plays no part in the binary encoding,
  /// which identifies every member by tag alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CsExtInfo")]
  public class CsExtInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create the instance before it assigns
    /// any field it reads, because the contract does not ask it to skip constructors. The body is
    /// empty, so every member stays null until a setter or the deserializer fills it.
    /// </summary>
    public CsExtInfo() {}
    
    /// <summary>
    /// Every backing field starts as null, so a freshly constructed envelope serializes to zero
    /// bytes: there is no member to write and no extension data yet.
    /// </summary>
    private CmdReqUnionComplexInfo _req_union_complex_info = null;
    /// <summary>
    /// Tag 1 is the number written on the wire. IsRequired = false lets the member be absent on
    /// both read and write. For a message type, DataFormat.Default means a length-delimited field.
    /// Worked key: (1 &lt;&lt; 3) | 2 = 10, written as the single byte 0x0A before the length and
    /// the encoded CmdReqUnionComplexInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"req_union_complex_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqUnionComplexInfo))]
    public CmdReqUnionComplexInfo req_union_complex_info
    {
      // The getter returns the stored reference itself, not a copy, so editing the returned object
      // changes what this envelope will serialize later.
      get { return _req_union_complex_info; }
      // The setter stores whatever it receives without any check. Assigning null clears the
      // member, and protobuf-net then leaves tag 1 out of the output entirely.
      set { _req_union_complex_info = value; }
    }

    /// <summary>
    /// This member is independent of the others, like every member here. Nothing in the class stops
    /// tag 1 and tag 2 from being set together, and when both are set, both are written.
    /// </summary>
    private CmdRspUnionComplexInfo _rsp_union_complex_info = null;
    /// <summary>
    /// Tag 2 gives the key (2 &lt;&lt; 3) | 2 = 18, the byte 0x12. protobuf-net writes set members
    /// in ascending tag order, but a reader must accept them in any order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rsp_union_complex_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspUnionComplexInfo))]
    public CmdRspUnionComplexInfo rsp_union_complex_info
    {
      get { return _rsp_union_complex_info; }
      // Setting a new object here replaces the reference outright. The previous object is not
      // merged into the new one.
      set { _rsp_union_complex_info = value; }
    }

    private CmdReqChangeUnionInfo _req_change_union_info = null;
    /// <summary>
    /// The DefaultValue attached to this member is default(CmdReqChangeUnionInfo), which is null
    /// and matches the field initializer, so protobuf-net treats only a non-null value as something
    /// to write under tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"req_change_union_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqChangeUnionInfo))]
    public CmdReqChangeUnionInfo req_change_union_info
    {
      get { return _req_change_union_info; }
      set { _req_change_union_info = value; }
    }

    /// <summary>
    /// Tag 4 carries a notice-style message. This class has no req_ member with the same stem, and
    /// deserialization assigns it whenever tag 4 appears in the input.
    /// </summary>
    private CmdRspNoticeUnionInfoChange _rsp_notice_union_info_change = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rsp_notice_union_info_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeUnionInfoChange))]
    public CmdRspNoticeUnionInfoChange rsp_notice_union_info_change
    {
      get { return _rsp_notice_union_info_change; }
      set { _rsp_notice_union_info_change = value; }
    }

    private CmdReqOpenUnion _req_open_union = null;
    /// <summary>
    /// Under protobuf rules, if tag 5 appears twice in one input, the second embedded message is
    /// merged into the first instead of replacing it, so repeated fields inside CmdReqOpenUnion
    /// accumulate.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"req_open_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqOpenUnion))]
    public CmdReqOpenUnion req_open_union
    {
      get { return _req_open_union; }
      set { _req_open_union = value; }
    }

    /// <summary>
    /// When reading tag 6, protobuf-net creates the CmdRspOpenUnion instance itself and fills it
    /// using that type's own contract; this envelope only stores the result.
    /// </summary>
    private CmdRspOpenUnion _rsp_open_union = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rsp_open_union", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspOpenUnion))]
    public CmdRspOpenUnion rsp_open_union
    {
      get { return _rsp_open_union; }
      set { _rsp_open_union = value; }
    }

    private CmdReqGetUnionGift _req_get_union_gift = null;
    /// <summary>
    /// Tags 7 and 8 form the req_/rsp_ pair for the union gift. Their order as properties has no
    /// effect on encoding, which follows tag numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"req_get_union_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUnionGift))]
    public CmdReqGetUnionGift req_get_union_gift
    {
      get { return _req_get_union_gift; }
      set { _req_get_union_gift = value; }
    }

    private CmdRspGetUnionGift _rsp_get_union_gift = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rsp_get_union_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUnionGift))]
    public CmdRspGetUnionGift rsp_get_union_gift
    {
      get { return _rsp_get_union_gift; }
      set { _rsp_get_union_gift = value; }
    }

    /// <summary>
    /// Tag 9 has no member named rsp_mark_union_item. The next tags are req_buy_union_item at 10
    /// and rsp_union_item_change at 11.
    /// </summary>
    private CmdReqMarkUnionItem _req_mark_union_item = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"req_mark_union_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqMarkUnionItem))]
    public CmdReqMarkUnionItem req_mark_union_item
    {
      get { return _req_mark_union_item; }
      set { _req_mark_union_item = value; }
    }

    private CmdReqBuyUnionItem _req_buy_union_item = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"req_buy_union_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqBuyUnionItem))]
    public CmdReqBuyUnionItem req_buy_union_item
    {
      get { return _req_buy_union_item; }
      set { _req_buy_union_item = value; }
    }

    private CmdRspUnionItemChange _rsp_union_item_change = null;
    /// <summary>
    /// Tag 11 holds CmdRspUnionItemChange. Its name shares the union_item stem with tags 9, 10 and
    /// 13, but no code here links them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"rsp_union_item_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspUnionItemChange))]
    public CmdRspUnionItemChange rsp_union_item_change
    {
      get { return _rsp_union_item_change; }
      set { _rsp_union_item_change = value; }
    }

    private CmdRspNoticeAddUnionGift _rsp_notice_add_union_gift = null;
    /// <summary>
    /// Tag 12 is another rsp_notice_ member with no req_ counterpart of the same stem; its key byte
    /// is (12 &lt;&lt; 3) | 2 = 98, or 0x62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"rsp_notice_add_union_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeAddUnionGift))]
    public CmdRspNoticeAddUnionGift rsp_notice_add_union_gift
    {
      get { return _rsp_notice_add_union_gift; }
      set { _rsp_notice_add_union_gift = value; }
    }

    private CmdReqUpUnionItem _req_up_union_item = null;
    /// <summary>
    /// Tag 13 is a request with no same-stem rsp_ member. As with every member, leaving it null
    /// costs nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"req_up_union_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqUpUnionItem))]
    public CmdReqUpUnionItem req_up_union_item
    {
      get { return _req_up_union_item; }
      set { _req_up_union_item = value; }
    }

    /// <summary>
    /// The member name spells union_store with an underscore, while the type is
    /// CmdReqGetUnionstoreHistory. Only the tag, 14, and the Name string decide how it is encoded.
    /// </summary>
    private CmdReqGetUnionstoreHistory _req_get_union_store_history = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"req_get_union_store_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUnionstoreHistory))]
    public CmdReqGetUnionstoreHistory req_get_union_store_history
    {
      get { return _req_get_union_store_history; }
      set { _req_get_union_store_history = value; }
    }

    private CmdRspGetUnionstoreHistory _rsp_get_union_store_history = null;
    /// <summary>
    /// Tag 15 is the last tag whose key fits in one byte: (15 &lt;&lt; 3) | 2 = 122, or 0x7A.
    /// Adding members below 16 keeps keys short, but only unused numbers may be taken.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"rsp_get_union_store_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUnionstoreHistory))]
    public CmdRspGetUnionstoreHistory rsp_get_union_store_history
    {
      get { return _rsp_get_union_store_history; }
      set { _rsp_get_union_store_history = value; }
    }

    private CmdReqGetUnionSpeak _req_get_union_speak = null;
    /// <summary>
    /// Tag 16 is the first two-byte key: (16 &lt;&lt; 3) | 2 = 130, written as the varint 0x82
    /// 0x01. Every tag from here up to 126 costs two key bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"req_get_union_speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUnionSpeak))]
    public CmdReqGetUnionSpeak req_get_union_speak
    {
      // Like all getters here, this one does no lazy creation, so reading req_get_union_speak on
      // an envelope that never received tag 16 returns null and the caller must check for it.
      get { return _req_get_union_speak; }
      set { _req_get_union_speak = value; }
    }

    private CmdRspGetUnionSpeak _rsp_get_union_speak = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"rsp_get_union_speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUnionSpeak))]
    public CmdRspGetUnionSpeak rsp_get_union_speak
    {
      get { return _rsp_get_union_speak; }
      set { _rsp_get_union_speak = value; }
    }

    private CmdReqUnionSpeak _req_union_speak = null;
    /// <summary>
    /// Tags 18 and 19 carry the req_union_speak and rsp_union_speak pair, separate from the
    /// req_get_union_speak and rsp_get_union_speak pair at 16 and 17. The four types are distinct
    /// and must not be swapped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"req_union_speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqUnionSpeak))]
    public CmdReqUnionSpeak req_union_speak
    {
      get { return _req_union_speak; }
      set { _req_union_speak = value; }
    }

    private CmdRspUnionSpeak _rsp_union_speak = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"rsp_union_speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspUnionSpeak))]
    public CmdRspUnionSpeak rsp_union_speak
    {
      get { return _rsp_union_speak; }
      set { _rsp_union_speak = value; }
    }

    private CmdReqUnionSourceHelp _req_union_source_help = null;
    /// <summary>
    /// Tags 20 and 21 hold the source-help request and its rsp_ partner. Changing either number
    /// would stop data written with the old number from reaching this property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"req_union_source_help", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqUnionSourceHelp))]
    public CmdReqUnionSourceHelp req_union_source_help
    {
      get { return _req_union_source_help; }
      set { _req_union_source_help = value; }
    }

    private CmdRspUnionSourceHelp _rsp_union_source_help = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"rsp_union_source_help", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspUnionSourceHelp))]
    public CmdRspUnionSourceHelp rsp_union_source_help
    {
      get { return _rsp_union_source_help; }
      set { _rsp_union_source_help = value; }
    }

    private CmdReqGetUnionSimpleInfo _req_get_union_simple_info = null;
    /// <summary>
    /// Tags 22 and 23 hold union simple info. The user simple info pair at 29 and 30 uses different
    /// types, so the two are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"req_get_union_simple_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUnionSimpleInfo))]
    public CmdReqGetUnionSimpleInfo req_get_union_simple_info
    {
      get { return _req_get_union_simple_info; }
      set { _req_get_union_simple_info = value; }
    }

    private CmdRspGetUnionSimpleInfo _rsp_get_union_simple_info = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"rsp_get_union_simple_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUnionSimpleInfo))]
    public CmdRspGetUnionSimpleInfo rsp_get_union_simple_info
    {
      get { return _rsp_get_union_simple_info; }
      set { _rsp_get_union_simple_info = value; }
    }

    /// <summary>
    /// The member is named req_alliance_rank, but its type is CmdReqRankInfo; the same holds for
    /// rsp_alliance_rank with CmdRspRankInfo. protobuf-net keys these on tags 24 and 25, not on
    /// type names.
    /// </summary>
    private CmdReqRankInfo _req_alliance_rank = null;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"req_alliance_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqRankInfo))]
    public CmdReqRankInfo req_alliance_rank
    {
      get { return _req_alliance_rank; }
      set { _req_alliance_rank = value; }
    }

    private CmdRspRankInfo _rsp_alliance_rank = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"rsp_alliance_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspRankInfo))]
    public CmdRspRankInfo rsp_alliance_rank
    {
      get { return _rsp_alliance_rank; }
      set { _rsp_alliance_rank = value; }
    }

    private CmdReqAgreeJoin _req_agree_join = null;
    /// <summary>
    /// Tags 26, 27 and 28 are three requests in a row, agree join, cancel invite and cancel join,
    /// and this class declares no rsp_ member for any of them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"req_agree_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqAgreeJoin))]
    public CmdReqAgreeJoin req_agree_join
    {
      get { return _req_agree_join; }
      set { _req_agree_join = value; }
    }

    private CmdReqCancelInvite _req_cancel_invite = null;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"req_cancel_invite", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqCancelInvite))]
    public CmdReqCancelInvite req_cancel_invite
    {
      get { return _req_cancel_invite; }
      set { _req_cancel_invite = value; }
    }

    private CmdReqCancelJoin _req_cancel_join = null;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"req_cancel_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqCancelJoin))]
    public CmdReqCancelJoin req_cancel_join
    {
      get { return _req_cancel_join; }
      set { _req_cancel_join = value; }
    }

    private CmdReqGetUserSimpleInfo _req_get_user_simple_info = null;
    /// <summary>
    /// Tags 29 and 30 form the user simple info pair. Their key bytes are 0xEA 0x01 and 0xF2 0x01,
    /// worked as (29 &lt;&lt; 3) | 2 = 234 and (30 &lt;&lt; 3) | 2 = 242.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"req_get_user_simple_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUserSimpleInfo))]
    public CmdReqGetUserSimpleInfo req_get_user_simple_info
    {
      get { return _req_get_user_simple_info; }
      set { _req_get_user_simple_info = value; }
    }

    private CmdRspGetUserSimpleInfo _rsp_get_user_simple_info = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"rsp_get_user_simple_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUserSimpleInfo))]
    public CmdRspGetUserSimpleInfo rsp_get_user_simple_info
    {
      get { return _rsp_get_user_simple_info; }
      set { _rsp_get_user_simple_info = value; }
    }

    private CmdRspOutSourceArmyChange _rsp_out_source_army_change = null;
    /// <summary>
    /// Tag 31 holds CmdRspOutSourceArmyChange, a change message with no req_ partner here. It is
    /// written only when the property is non-null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"rsp_out_source_army_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspOutSourceArmyChange))]
    public CmdRspOutSourceArmyChange rsp_out_source_army_change
    {
      get { return _rsp_out_source_army_change; }
      set { _rsp_out_source_army_change = value; }
    }

    /// <summary>
    /// The member name rsp_notice_user_info_change omits the word Simple found in its type,
    /// CmdRspNoticeUserSimpleInfoChange. Serialization depends only on tag 32.
    /// </summary>
    private CmdRspNoticeUserSimpleInfoChange _rsp_notice_user_info_change = null;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"rsp_notice_user_info_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeUserSimpleInfoChange))]
    public CmdRspNoticeUserSimpleInfoChange rsp_notice_user_info_change
    {
      get { return _rsp_notice_user_info_change; }
      set { _rsp_notice_user_info_change = value; }
    }

    private CmdRspArmyInfoChange _rsp_army_info_change = null;
    /// <summary>
    /// Tag 33 is a third change message with no req_ counterpart, after tags 31 and 32. Like them
    /// it is optional and decoded only when present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"rsp_army_info_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspArmyInfoChange))]
    public CmdRspArmyInfoChange rsp_army_info_change
    {
      get { return _rsp_army_info_change; }
      set { _rsp_army_info_change = value; }
    }

    private CmdReqClearUnionGiftHistory _req_clear_union_gift_history = null;
    /// <summary>
    /// Tags 34 and 35 pair the clear-gift-history request with its rsp_ member. The gift history
    /// here is a separate member from the store history at tags 14 and 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"req_clear_union_gift_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqClearUnionGiftHistory))]
    public CmdReqClearUnionGiftHistory req_clear_union_gift_history
    {
      get { return _req_clear_union_gift_history; }
      set { _req_clear_union_gift_history = value; }
    }

    private CmdRspClearUnionGiftHistory _rsp_clear_union_gift_history = null;
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"rsp_clear_union_gift_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspClearUnionGiftHistory))]
    public CmdRspClearUnionGiftHistory rsp_clear_union_gift_history
    {
      get { return _rsp_clear_union_gift_history; }
      set { _rsp_clear_union_gift_history = value; }
    }

    private CmdReqSearchUser _req_search_user = null;
    /// <summary>
    /// Tags 36 and 37 carry the user search pair. The envelope adds no search logic of its own and
    /// only transports the two messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"req_search_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqSearchUser))]
    public CmdReqSearchUser req_search_user
    {
      get { return _req_search_user; }
      set { _req_search_user = value; }
    }

    private CmdRspSearchUser _rsp_search_user = null;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"rsp_search_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspSearchUser))]
    public CmdRspSearchUser rsp_search_user
    {
      get { return _rsp_search_user; }
      set { _rsp_search_user = value; }
    }

    private CmdReqChangeUnionName _req_change_union_name = null;
    /// <summary>
    /// Union renaming uses three tags: the request at 38, the rsp_ member at 39 and a notice at 40.
    /// Each is set and cleared on its own.
    /// </summary>
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"req_change_union_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqChangeUnionName))]
    public CmdReqChangeUnionName req_change_union_name
    {
      get { return _req_change_union_name; }
      set { _req_change_union_name = value; }
    }

    private CmdRspChangeUnionName _rsp_change_union_name = null;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"rsp_change_union_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspChangeUnionName))]
    public CmdRspChangeUnionName rsp_change_union_name
    {
      get { return _rsp_change_union_name; }
      set { _rsp_change_union_name = value; }
    }

    private CmdRspNoticeChangeUnionName _rsp_notice_union_name_change = null;
    /// <summary>
    /// The member is named rsp_notice_union_name_change, while its type is
    /// CmdRspNoticeChangeUnionName; the word order differs, but tag 40 is what identifies it on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"rsp_notice_union_name_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeChangeUnionName))]
    public CmdRspNoticeChangeUnionName rsp_notice_union_name_change
    {
      get { return _rsp_notice_union_name_change; }
      set { _rsp_notice_union_name_change = value; }
    }

    private CmdReqForgeInfo _req_forge_info = null;
    /// <summary>
    /// Tags 41 to 52 form six req_/rsp_ pairs for item operations: forge, combine, discard, embed,
    /// remove gem and break item. Each request has an even-offset tag and its rsp_ partner the next
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"req_forge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqForgeInfo))]
    public CmdReqForgeInfo req_forge_info
    {
      get { return _req_forge_info; }
      set { _req_forge_info = value; }
    }

    private CmdRspForgeInfo _rsp_forge_info = null;
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"rsp_forge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspForgeInfo))]
    public CmdRspForgeInfo rsp_forge_info
    {
      get { return _rsp_forge_info; }
      set { _rsp_forge_info = value; }
    }

    private CmdReqCombineInfo _req_combine_info = null;
    /// <summary>
    /// Tags 43 and 44 hold the combine pair. Like the other item pairs, nothing here prevents both
    /// the request and the rsp_ member from being sent in the same envelope.
    /// </summary>
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"req_combine_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqCombineInfo))]
    public CmdReqCombineInfo req_combine_info
    {
      get { return _req_combine_info; }
      set { _req_combine_info = value; }
    }

    private CmdRspCombineInfo _rsp_combine_info = null;
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"rsp_combine_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspCombineInfo))]
    public CmdRspCombineInfo rsp_combine_info
    {
      get { return _rsp_combine_info; }
      set { _rsp_combine_info = value; }
    }

    private CmdReqDiscardInfo _req_discard_info = null;
    /// <summary>
    /// Tags 45 and 46 hold the discard pair, encoded with keys 0xEA 0x02 and 0xF2 0x02, from (45
    /// &lt;&lt; 3) | 2 = 362 and (46 &lt;&lt; 3) | 2 = 370.
    /// </summary>
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"req_discard_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqDiscardInfo))]
    public CmdReqDiscardInfo req_discard_info
    {
      get { return _req_discard_info; }
      set { _req_discard_info = value; }
    }

    private CmdRspDiscardInfo _rsp_discard_info = null;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"rsp_discard_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspDiscardInfo))]
    public CmdRspDiscardInfo rsp_discard_info
    {
      get { return _rsp_discard_info; }
      set { _rsp_discard_info = value; }
    }

    private CmdReqEmbedInfo _req_embed_info = null;
    /// <summary>
    /// Tags 47 and 48 carry the embed pair. The paired removal messages follow at 49 and 50.
    /// </summary>
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"req_embed_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqEmbedInfo))]
    public CmdReqEmbedInfo req_embed_info
    {
      get { return _req_embed_info; }
      set { _req_embed_info = value; }
    }

    private CmdRspEmbedInfo _rsp_embed_info = null;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"rsp_embed_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspEmbedInfo))]
    public CmdRspEmbedInfo rsp_embed_info
    {
      get { return _rsp_embed_info; }
      set { _rsp_embed_info = value; }
    }

    private CmdReqRemoveGemInfo _req_remove_gem_info = null;
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"req_remove_gem_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqRemoveGemInfo))]
    public CmdReqRemoveGemInfo req_remove_gem_info
    {
      get { return _req_remove_gem_info; }
      set { _req_remove_gem_info = value; }
    }

    /// <summary>
    /// The rsp_ member for tag 50 is typed CmdRspRemovedGemInfo, with Removed rather than Remove.
    /// The member name rsp_remove_gem_info and tag 50 are what the encoding uses.
    /// </summary>
    private CmdRspRemovedGemInfo _rsp_remove_gem_info = null;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"rsp_remove_gem_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspRemovedGemInfo))]
    public CmdRspRemovedGemInfo rsp_remove_gem_info
    {
      get { return _rsp_remove_gem_info; }
      set { _rsp_remove_gem_info = value; }
    }

    private CmdReqBreakItemInfo _req_break_item_info = null;
    /// <summary>
    /// Tags 51 and 52 close the run of item-operation pairs with break item.
    /// </summary>
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"req_break_item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqBreakItemInfo))]
    public CmdReqBreakItemInfo req_break_item_info
    {
      get { return _req_break_item_info; }
      set { _req_break_item_info = value; }
    }

    private CmdRspBreakItemInfo _rsp_break_item_info = null;
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"rsp_break_item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspBreakItemInfo))]
    public CmdRspBreakItemInfo rsp_break_item_info
    {
      get { return _rsp_break_item_info; }
      set { _rsp_break_item_info = value; }
    }

    /// <summary>
    /// The member and wire name read req_charge_hero_name, while the type is CmdReqChangeHeroName.
    /// Renaming the C# property would not alter the binary form, since that keys on tag 53. The
    /// Name string, however, appears in any exported schema.
    /// </summary>
    private CmdReqChangeHeroName _req_charge_hero_name = null;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"req_charge_hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqChangeHeroName))]
    public CmdReqChangeHeroName req_charge_hero_name
    {
      get { return _req_charge_hero_name; }
      set { _req_charge_hero_name = value; }
    }

    private CmdRspNoticeHeroNameChange _rsp_notice_hero_name_change = null;
    /// <summary>
    /// Tag 54 is a notice with no rsp_ partner sharing its stem; it sits right after the rename
    /// request at 53.
    /// </summary>
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"rsp_notice_hero_name_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeHeroNameChange))]
    public CmdRspNoticeHeroNameChange rsp_notice_hero_name_change
    {
      get { return _rsp_notice_hero_name_change; }
      set { _rsp_notice_hero_name_change = value; }
    }

    private CmdReqEquit _req_equit = null;
    /// <summary>
    /// Tags 55 and 56 pair req_equit with rsp_equit, using those names as they stand.
    /// </summary>
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"req_equit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqEquit))]
    public CmdReqEquit req_equit
    {
      get { return _req_equit; }
      set { _req_equit = value; }
    }

    private CmdRspEquit _rsp_equit = null;
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"rsp_equit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspEquit))]
    public CmdRspEquit rsp_equit
    {
      get { return _rsp_equit; }
      set { _rsp_equit = value; }
    }

    private CmdRspHeroCountChange _rsp_hero_count_change = null;
    /// <summary>
    /// Tag 57 holds a hero-count change message with no req_ partner in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"rsp_hero_count_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspHeroCountChange))]
    public CmdRspHeroCountChange rsp_hero_count_change
    {
      get { return _rsp_hero_count_change; }
      set { _rsp_hero_count_change = value; }
    }

    private CmdReqHeroAttackBegin _req_hero_attack_begin = null;
    /// <summary>
    /// The request at tag 58 is named req_hero_attack_begin, but its neighbour at 59 is
    /// rsp_hero_attack. The names do not mirror each other, and nothing here ties them together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"req_hero_attack_begin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqHeroAttackBegin))]
    public CmdReqHeroAttackBegin req_hero_attack_begin
    {
      get { return _req_hero_attack_begin; }
      set { _req_hero_attack_begin = value; }
    }

    private CmdRspHeroAttack _rsp_hero_attack = null;
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"rsp_hero_attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspHeroAttack))]
    public CmdRspHeroAttack rsp_hero_attack
    {
      get { return _rsp_hero_attack; }
      set { _rsp_hero_attack = value; }
    }

    private CmdReqHeroInfo _req_hero_info = null;
    /// <summary>
    /// Tags 60 and 61 hold the hero info pair. Each is read into a fresh object when its tag is
    /// present and left null otherwise.
    /// </summary>
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"req_hero_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqHeroInfo))]
    public CmdReqHeroInfo req_hero_info
    {
      get { return _req_hero_info; }
      set { _req_hero_info = value; }
    }

    private CmdRspHeroInfo _rsp_hero_info = null;
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"rsp_hero_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspHeroInfo))]
    public CmdRspHeroInfo rsp_hero_info
    {
      get { return _rsp_hero_info; }
      set { _rsp_hero_info = value; }
    }

    private CmdReqHeroSKillLearn _req_hero_skill_learn = null;
    /// <summary>
    /// The request type is spelled CmdReqHeroSKillLearn with a capital K, and its rsp_ partner at
    /// tag 63 is CmdRspHeroSkillLearn. These are two distinct types, each looked up by the exact
    /// name written here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"req_hero_skill_learn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqHeroSKillLearn))]
    public CmdReqHeroSKillLearn req_hero_skill_learn
    {
      get { return _req_hero_skill_learn; }
      set { _req_hero_skill_learn = value; }
    }

    private CmdRspHeroSkillLearn _rsp_hero_skill_learn = null;
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"rsp_hero_skill_learn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspHeroSkillLearn))]
    public CmdRspHeroSkillLearn rsp_hero_skill_learn
    {
      get { return _rsp_hero_skill_learn; }
      set { _rsp_hero_skill_learn = value; }
    }

    private CmdReqHeroKill _req_hero_kill = null;
    /// <summary>
    /// Tag 64 encodes as (64 &lt;&lt; 3) | 2 = 514, which is the varint 0x82 0x04. It is followed
    /// at 65 by a notice rather than a plain rsp_ member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"req_hero_kill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqHeroKill))]
    public CmdReqHeroKill req_hero_kill
    {
      get { return _req_hero_kill; }
      set { _req_hero_kill = value; }
    }

    private CmdRspNoticeHeroKill _rsp_notice_hero_kill = null;
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"rsp_notice_hero_kill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeHeroKill))]
    public CmdRspNoticeHeroKill rsp_notice_hero_kill
    {
      get { return _rsp_notice_hero_kill; }
      set { _rsp_notice_hero_kill = value; }
    }

    private CmdReqHeroRealease _req_hero_realease = null;
    /// <summary>
    /// Tags 66 and 67 hold req_hero_realease and rsp_notice_hero_realease, names used as they
    /// stand. The reply slot is another notice type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"req_hero_realease", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqHeroRealease))]
    public CmdReqHeroRealease req_hero_realease
    {
      get { return _req_hero_realease; }
      set { _req_hero_realease = value; }
    }

    private CmdRspNoticeHeroRealease _rsp_notice_hero_realease = null;
    [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"rsp_notice_hero_realease", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeHeroRealease))]
    public CmdRspNoticeHeroRealease rsp_notice_hero_realease
    {
      get { return _rsp_notice_hero_realease; }
      set { _rsp_notice_hero_realease = value; }
    }

    private CmdReqHeroReborn _req_hero_reborn = null;
    /// <summary>
    /// Tags 68 and 69 carry the reborn pair, and tags 70 and 71 the hero buy pair. Each member is
    /// optional and independent of the others.
    /// </summary>
    [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"req_hero_reborn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqHeroReborn))]
    public CmdReqHeroReborn req_hero_reborn
    {
      get { return _req_hero_reborn; }
      set { _req_hero_reborn = value; }
    }

    private CmdRspHeroReborn _rsp_hero_reborn = null;
    [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"rsp_hero_reborn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspHeroReborn))]
    public CmdRspHeroReborn rsp_hero_reborn
    {
      get { return _rsp_hero_reborn; }
      set { _rsp_hero_reborn = value; }
    }

    private CmdReqHeroBuy _req_hero_buy = null;
    [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"req_hero_buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqHeroBuy))]
    public CmdReqHeroBuy req_hero_buy
    {
      get { return _req_hero_buy; }
      // As with every setter here, assigning a value does not clear any other member, so a sender
      // that reuses one envelope must null out stale members itself or they will be written again.
      set { _req_hero_buy = value; }
    }

    private CmdRspHeroBuy _rsp_hero_buy = null;
    [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"rsp_hero_buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspHeroBuy))]
    public CmdRspHeroBuy rsp_hero_buy
    {
      get { return _rsp_hero_buy; }
      set { _rsp_hero_buy = value; }
    }

    private CmdReqUnlockFileAndSendTroop _req_unlock_file_and_sendTroop = null;
    /// <summary>
    /// The Name string req_unlock_file_and_sendTroop mixes snake case with a capitalised word.
    /// protobuf-net reads binary data by tag 72, so the mixed case does not affect decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"req_unlock_file_and_sendTroop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqUnlockFileAndSendTroop))]
    public CmdReqUnlockFileAndSendTroop req_unlock_file_and_sendTroop
    {
      get { return _req_unlock_file_and_sendTroop; }
      set { _req_unlock_file_and_sendTroop = value; }
    }

    private CmdRspNoticeCashOrGoodsUpdate _rsp_notice_cash_or_goods_update = null;
    /// <summary>
    /// Tag 73 is a notice that stands alone, with no req_ member of the same stem.
    /// </summary>
    [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"rsp_notice_cash_or_goods_update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeCashOrGoodsUpdate))]
    public CmdRspNoticeCashOrGoodsUpdate rsp_notice_cash_or_goods_update
    {
      get { return _rsp_notice_cash_or_goods_update; }
      set { _rsp_notice_cash_or_goods_update = value; }
    }

    private CmdReqUnionArmySpeed _req_union_army_speed = null;
    /// <summary>
    /// Tag 74 is a request with no rsp_ member named for it in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"req_union_army_speed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqUnionArmySpeed))]
    public CmdReqUnionArmySpeed req_union_army_speed
    {
      get { return _req_union_army_speed; }
      set { _req_union_army_speed = value; }
    }

    private CmdReqInventoryUnlockInfo _req_inventory_unlock_info = null;
    /// <summary>
    /// Tags 75 and 76 hold the inventory unlock pair, and tags 77 and 78 the swap pair.
    /// </summary>
    [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"req_inventory_unlock_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqInventoryUnlockInfo))]
    public CmdReqInventoryUnlockInfo req_inventory_unlock_info
    {
      get { return _req_inventory_unlock_info; }
      set { _req_inventory_unlock_info = value; }
    }

    private CmdRspInventoryUnlockInfo _rsp_inventory_unlock_info = null;
    [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"rsp_inventory_unlock_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspInventoryUnlockInfo))]
    public CmdRspInventoryUnlockInfo rsp_inventory_unlock_info
    {
      get { return _rsp_inventory_unlock_info; }
      set { _rsp_inventory_unlock_info = value; }
    }

    private CmdReqSwapInfo _req_swap_info = null;
    [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"req_swap_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqSwapInfo))]
    public CmdReqSwapInfo req_swap_info
    {
      get { return _req_swap_info; }
      set { _req_swap_info = value; }
    }

    private CmdRspSwapInfo _rsp_swap_info = null;
    [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name=@"rsp_swap_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspSwapInfo))]
    public CmdRspSwapInfo rsp_swap_info
    {
      get { return _rsp_swap_info; }
      set { _rsp_swap_info = value; }
    }

    private CmdReqGetForgeInfo _req_get_forge_info = null;
    /// <summary>
    /// Tags 79 and 80 use CmdReqGetForgeInfo and CmdRspGetForgeInfo, which are different types from
    /// the CmdReqForgeInfo and CmdRspForgeInfo at tags 41 and 42. Filling the wrong member would
    /// send a different message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"req_get_forge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetForgeInfo))]
    public CmdReqGetForgeInfo req_get_forge_info
    {
      get { return _req_get_forge_info; }
      set { _req_get_forge_info = value; }
    }

    private CmdRspGetForgeInfo _rsp_get_forge_info = null;
    [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"rsp_get_forge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetForgeInfo))]
    public CmdRspGetForgeInfo rsp_get_forge_info
    {
      get { return _rsp_get_forge_info; }
      set { _rsp_get_forge_info = value; }
    }

    /// <summary>
    /// The member is named rsp_prision_change, while its type is CmdRspPrisonChange. Tag 81 is what
    /// identifies it when decoding.
    /// </summary>
    private CmdRspPrisonChange _rsp_prision_change = null;
    [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"rsp_prision_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspPrisonChange))]
    public CmdRspPrisonChange rsp_prision_change
    {
      get { return _rsp_prision_change; }
      set { _rsp_prision_change = value; }
    }

    private CmdRspCityStatusChange _rsp_city_status_change = null;
    /// <summary>
    /// Tag 82 is a city status change message with no req_ partner, decoded only when present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name=@"rsp_city_status_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspCityStatusChange))]
    public CmdRspCityStatusChange rsp_city_status_change
    {
      get { return _rsp_city_status_change; }
      set { _rsp_city_status_change = value; }
    }

    private CmdReqBuildSuperWeapon _req_build_super_weapon = null;
    /// <summary>
    /// Tags 83 to 86 form two pairs: building the super weapon, and fetching its info.
    /// </summary>
    [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name=@"req_build_super_weapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqBuildSuperWeapon))]
    public CmdReqBuildSuperWeapon req_build_super_weapon
    {
      get { return _req_build_super_weapon; }
      set { _req_build_super_weapon = value; }
    }

    private CmdRspBuildSuperWeapon _rsp_build_super_weapon = null;
    [global::ProtoBuf.ProtoMember(84, IsRequired = false, Name=@"rsp_build_super_weapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspBuildSuperWeapon))]
    public CmdRspBuildSuperWeapon rsp_build_super_weapon
    {
      get { return _rsp_build_super_weapon; }
      set { _rsp_build_super_weapon = value; }
    }

    private CmdReqGetSuperWeaponInfo _req_get_super_weapon_info = null;
    [global::ProtoBuf.ProtoMember(85, IsRequired = false, Name=@"req_get_super_weapon_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetSuperWeaponInfo))]
    public CmdReqGetSuperWeaponInfo req_get_super_weapon_info
    {
      get { return _req_get_super_weapon_info; }
      set { _req_get_super_weapon_info = value; }
    }

    private CmdRspGetSuperWeaponInfo _rsp_get_super_weapon_info = null;
    [global::ProtoBuf.ProtoMember(86, IsRequired = false, Name=@"rsp_get_super_weapon_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetSuperWeaponInfo))]
    public CmdRspGetSuperWeaponInfo rsp_get_super_weapon_info
    {
      get { return _rsp_get_super_weapon_info; }
      set { _rsp_get_super_weapon_info = value; }
    }

    private CmdReqGetMailSimpleInfo _req_get_mail_simple_info = null;
    /// <summary>
    /// Tags 87 to 99 cover mail. There are req_/rsp_ pairs for simple info, description, delete,
    /// save, send and mark, and a lone notice at 97.
    /// </summary>
    [global::ProtoBuf.ProtoMember(87, IsRequired = false, Name=@"req_get_mail_simple_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetMailSimpleInfo))]
    public CmdReqGetMailSimpleInfo req_get_mail_simple_info
    {
      get { return _req_get_mail_simple_info; }
      set { _req_get_mail_simple_info = value; }
    }

    private CmdRspGetMailSimpleInfo _rsp_get_mail_simple_info = null;
    [global::ProtoBuf.ProtoMember(88, IsRequired = false, Name=@"rsp_get_mail_simple_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetMailSimpleInfo))]
    public CmdRspGetMailSimpleInfo rsp_get_mail_simple_info
    {
      get { return _rsp_get_mail_simple_info; }
      set { _rsp_get_mail_simple_info = value; }
    }

    private CmdReqGetMailDesc _req_get_mail_desc = null;
    [global::ProtoBuf.ProtoMember(89, IsRequired = false, Name=@"req_get_mail_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetMailDesc))]
    public CmdReqGetMailDesc req_get_mail_desc
    {
      get { return _req_get_mail_desc; }
      set { _req_get_mail_desc = value; }
    }

    private CmdRspGetMailDesc _rsp_get_mail_desc = null;
    [global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"rsp_get_mail_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetMailDesc))]
    public CmdRspGetMailDesc rsp_get_mail_desc
    {
      get { return _rsp_get_mail_desc; }
      set { _rsp_get_mail_desc = value; }
    }

    private CmdReqDelMail _req_del_mail = null;
    /// <summary>
    /// Tags 91 and 92 carry the delete pair. Serialization only writes the request object; it does
    /// not act on any mail.
    /// </summary>
    [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"req_del_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqDelMail))]
    public CmdReqDelMail req_del_mail
    {
      get { return _req_del_mail; }
      set { _req_del_mail = value; }
    }

    private CmdRspDelMail _rsp_del_mail = null;
    [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name=@"rsp_del_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspDelMail))]
    public CmdRspDelMail rsp_del_mail
    {
      get { return _rsp_del_mail; }
      set { _rsp_del_mail = value; }
    }

    private CmdReqSaveMail _req_save_mail = null;
    [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"req_save_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqSaveMail))]
    public CmdReqSaveMail req_save_mail
    {
      get { return _req_save_mail; }
      set { _req_save_mail = value; }
    }

    private CmdRspSaveMail _rsp_save_mail = null;
    [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name=@"rsp_save_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspSaveMail))]
    public CmdRspSaveMail rsp_save_mail
    {
      get { return _rsp_save_mail; }
      set { _rsp_save_mail = value; }
    }

    private CmdReqSendMail _req_send_mail = null;
    /// <summary>
    /// Tags 95 and 96 hold the send pair. Their keys are (95 &lt;&lt; 3) | 2 = 762, the varint 0xFA
    /// 0x05, and (96 &lt;&lt; 3) | 2 = 770, the varint 0x82 0x06.
    /// </summary>
    [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name=@"req_send_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqSendMail))]
    public CmdReqSendMail req_send_mail
    {
      get { return _req_send_mail; }
      set { _req_send_mail = value; }
    }

    private CmdRspSendMail _rsp_send_mail = null;
    [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"rsp_send_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspSendMail))]
    public CmdRspSendMail rsp_send_mail
    {
      get { return _rsp_send_mail; }
      set { _rsp_send_mail = value; }
    }

    private CmdRspNoticeMailChange _rsp_notice_mail_change = null;
    /// <summary>
    /// Tag 97 is the mail notice, sitting between the send pair and the mark pair at 98 and 99.
    /// </summary>
    [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"rsp_notice_mail_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeMailChange))]
    public CmdRspNoticeMailChange rsp_notice_mail_change
    {
      get { return _rsp_notice_mail_change; }
      set { _rsp_notice_mail_change = value; }
    }

    private CmdReqMarkMail _req_mark_mail = null;
    [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"req_mark_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqMarkMail))]
    public CmdReqMarkMail req_mark_mail
    {
      get { return _req_mark_mail; }
      set { _req_mark_mail = value; }
    }

    private CmdRspMarkMail _rsp_mark_mail = null;
    [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"rsp_mark_mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspMarkMail))]
    public CmdRspMarkMail rsp_mark_mail
    {
      get { return _rsp_mark_mail; }
      set { _rsp_mark_mail = value; }
    }

    /// <summary>
    /// Tag 100 encodes as (100 &lt;&lt; 3) | 2 = 802, which is the varint 0xA2 0x06.
    /// req_nuclearAlunch and its rsp_ partner at 101 keep these names as they stand.
    /// </summary>
    private CmdReqNuclearAlunch _req_nuclearAlunch = null;
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"req_nuclearAlunch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqNuclearAlunch))]
    public CmdReqNuclearAlunch req_nuclearAlunch
    {
      get { return _req_nuclearAlunch; }
      set { _req_nuclearAlunch = value; }
    }

    private CmdRspNuclearAlunch _rsp_nuclearAlunch = null;
    [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"rsp_nuclearAlunch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNuclearAlunch))]
    public CmdRspNuclearAlunch rsp_nuclearAlunch
    {
      get { return _rsp_nuclearAlunch; }
      set { _rsp_nuclearAlunch = value; }
    }

    private CmdReqGetCenterData _req_get_center_data = null;
    /// <summary>
    /// Tags 102 and 103 hold the center data pair, and tags 104 and 105 the boss user data pair.
    /// </summary>
    [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"req_get_center_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetCenterData))]
    public CmdReqGetCenterData req_get_center_data
    {
      get { return _req_get_center_data; }
      set { _req_get_center_data = value; }
    }

    private CmdRspGetCenterData _rsp_get_center_data = null;
    [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"rsp_get_center_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetCenterData))]
    public CmdRspGetCenterData rsp_get_center_data
    {
      get { return _rsp_get_center_data; }
      set { _rsp_get_center_data = value; }
    }

    private CmdReqGetBossUserData _req_get_boss_user_data = null;
    [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"req_get_boss_user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetBossUserData))]
    public CmdReqGetBossUserData req_get_boss_user_data
    {
      get { return _req_get_boss_user_data; }
      set { _req_get_boss_user_data = value; }
    }

    private CmdRspGetBossUserData _rsp_get_boss_user_data = null;
    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"rsp_get_boss_user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetBossUserData))]
    public CmdRspGetBossUserData rsp_get_boss_user_data
    {
      get { return _rsp_get_boss_user_data; }
      set { _rsp_get_boss_user_data = value; }
    }

    private CmdReqAppointed _req_appointed = null;
    /// <summary>
    /// The request at tag 106 is req_appointed, but the member at 107, rsp_appointed, is typed
    /// CmdRspNoticeAppointed, a notice type rather than a plain rsp_ type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"req_appointed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqAppointed))]
    public CmdReqAppointed req_appointed
    {
      get { return _req_appointed; }
      set { _req_appointed = value; }
    }

    private CmdRspNoticeAppointed _rsp_appointed = null;
    [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name=@"rsp_appointed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeAppointed))]
    public CmdRspNoticeAppointed rsp_appointed
    {
      get { return _rsp_appointed; }
      set { _rsp_appointed = value; }
    }

    private CmdReqGetUnionPos _req_get_union_pos = null;
    /// <summary>
    /// Tags 108 and 109 carry the union position pair, and tags 110 and 111 the super use pair.
    /// </summary>
    [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name=@"req_get_union_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUnionPos))]
    public CmdReqGetUnionPos req_get_union_pos
    {
      get { return _req_get_union_pos; }
      set { _req_get_union_pos = value; }
    }

    private CmdRspGetUnionPos _rsp_get_union_pos = null;
    [global::ProtoBuf.ProtoMember(109, IsRequired = false, Name=@"rsp_get_union_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUnionPos))]
    public CmdRspGetUnionPos rsp_get_union_pos
    {
      get { return _rsp_get_union_pos; }
      set { _rsp_get_union_pos = value; }
    }

    private CmdReqSuperUse _req_super_use = null;
    [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name=@"req_super_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqSuperUse))]
    public CmdReqSuperUse req_super_use
    {
      get { return _req_super_use; }
      set { _req_super_use = value; }
    }

    private CmdRspSuperUse _rsp_super_use = null;
    [global::ProtoBuf.ProtoMember(111, IsRequired = false, Name=@"rsp_super_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspSuperUse))]
    public CmdRspSuperUse rsp_super_use
    {
      get { return _rsp_super_use; }
      set { _rsp_super_use = value; }
    }

    /// <summary>
    /// The member name spells energy, while its type is CmdRspNoticeEneryCircleChange. Tag 112
    /// decides the encoding regardless of that difference.
    /// </summary>
    private CmdRspNoticeEneryCircleChange _rsp_notice_energy_circle_change = null;
    [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name=@"rsp_notice_energy_circle_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspNoticeEneryCircleChange))]
    public CmdRspNoticeEneryCircleChange rsp_notice_energy_circle_change
    {
      get { return _rsp_notice_energy_circle_change; }
      set { _rsp_notice_energy_circle_change = value; }
    }

    private CmdReqSendUserComment _req_send_user_comment = null;
    /// <summary>
    /// Tags 113 to 118 cover user comments as three req_/rsp_ pairs: send, get and delete.
    /// </summary>
    [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name=@"req_send_user_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqSendUserComment))]
    public CmdReqSendUserComment req_send_user_comment
    {
      get { return _req_send_user_comment; }
      set { _req_send_user_comment = value; }
    }

    private CmdRspSendUserComment _rsp_send_user_comment = null;
    [global::ProtoBuf.ProtoMember(114, IsRequired = false, Name=@"rsp_send_user_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspSendUserComment))]
    public CmdRspSendUserComment rsp_send_user_comment
    {
      get { return _rsp_send_user_comment; }
      set { _rsp_send_user_comment = value; }
    }

    private CmdReqGetUserComment _req_get_user_comment = null;
    [global::ProtoBuf.ProtoMember(115, IsRequired = false, Name=@"req_get_user_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUserComment))]
    public CmdReqGetUserComment req_get_user_comment
    {
      get { return _req_get_user_comment; }
      set { _req_get_user_comment = value; }
    }

    private CmdRspGetUserComment _rsp_get_user_comment = null;
    [global::ProtoBuf.ProtoMember(116, IsRequired = false, Name=@"rsp_get_user_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUserComment))]
    public CmdRspGetUserComment rsp_get_user_comment
    {
      get { return _rsp_get_user_comment; }
      set { _rsp_get_user_comment = value; }
    }

    private CmdReqDelUserComment _req_del_user_comment = null;
    /// <summary>
    /// Tags 117 and 118 hold the user comment delete pair. The union comment members that follow
    /// have no delete pair.
    /// </summary>
    [global::ProtoBuf.ProtoMember(117, IsRequired = false, Name=@"req_del_user_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqDelUserComment))]
    public CmdReqDelUserComment req_del_user_comment
    {
      get { return _req_del_user_comment; }
      set { _req_del_user_comment = value; }
    }

    private CmdRspDelUserComment _rsp_del_user_comment = null;
    [global::ProtoBuf.ProtoMember(118, IsRequired = false, Name=@"rsp_del_user_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspDelUserComment))]
    public CmdRspDelUserComment rsp_del_user_comment
    {
      get { return _rsp_del_user_comment; }
      set { _rsp_del_user_comment = value; }
    }

    private CmdReqSendUnionComment _req_send_union_comment = null;
    /// <summary>
    /// Tags 119 to 122 cover union comments with two pairs, send and get.
    /// </summary>
    [global::ProtoBuf.ProtoMember(119, IsRequired = false, Name=@"req_send_union_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqSendUnionComment))]
    public CmdReqSendUnionComment req_send_union_comment
    {
      get { return _req_send_union_comment; }
      set { _req_send_union_comment = value; }
    }

    private CmdRspSendUnionComment _rsp_send_union_comment = null;
    [global::ProtoBuf.ProtoMember(120, IsRequired = false, Name=@"rsp_send_union_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspSendUnionComment))]
    public CmdRspSendUnionComment rsp_send_union_comment
    {
      get { return _rsp_send_union_comment; }
      set { _rsp_send_union_comment = value; }
    }

    private CmdReqGetUnionComment _req_get_union_comment = null;
    [global::ProtoBuf.ProtoMember(121, IsRequired = false, Name=@"req_get_union_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetUnionComment))]
    public CmdReqGetUnionComment req_get_union_comment
    {
      get { return _req_get_union_comment; }
      set { _req_get_union_comment = value; }
    }

    private CmdRspGetUnionComment _rsp_get_union_comment = null;
    [global::ProtoBuf.ProtoMember(122, IsRequired = false, Name=@"rsp_get_union_comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetUnionComment))]
    public CmdRspGetUnionComment rsp_get_union_comment
    {
      get { return _rsp_get_union_comment; }
      set { _rsp_get_union_comment = value; }
    }

    private CmdReqInsertGraveInfo _req_insert_grave_info = null;
    /// <summary>
    /// Tags 123 and 124 hold the grave insert pair, and tags 125 and 126 the grave fetch pair.
    /// </summary>
    [global::ProtoBuf.ProtoMember(123, IsRequired = false, Name=@"req_insert_grave_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqInsertGraveInfo))]
    public CmdReqInsertGraveInfo req_insert_grave_info
    {
      get { return _req_insert_grave_info; }
      set { _req_insert_grave_info = value; }
    }

    private CmdRspInsertGraveInfo _rsp_insert_grave_info = null;
    [global::ProtoBuf.ProtoMember(124, IsRequired = false, Name=@"rsp_insert_grave_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspInsertGraveInfo))]
    public CmdRspInsertGraveInfo rsp_insert_grave_info
    {
      get { return _rsp_insert_grave_info; }
      set { _rsp_insert_grave_info = value; }
    }

    private CmdReqGetGraveInfo _req_get_grave_info = null;
    [global::ProtoBuf.ProtoMember(125, IsRequired = false, Name=@"req_get_grave_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdReqGetGraveInfo))]
    public CmdReqGetGraveInfo req_get_grave_info
    {
      get { return _req_get_grave_info; }
      set { _req_get_grave_info = value; }
    }

    /// <summary>
    /// Tag 126 is the highest number in use, encoded as (126 &lt;&lt; 3) | 2 = 1010, which is the
    /// varint 0xF2 0x07. A new member can take 127 or any other unused number, and any value up to
    /// 2047 still fits in a two-byte key.
    /// </summary>
    private CmdRspGetGraveInfo _rsp_get_grave_info = null;
    [global::ProtoBuf.ProtoMember(126, IsRequired = false, Name=@"rsp_get_grave_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CmdRspGetGraveInfo))]
    public CmdRspGetGraveInfo rsp_get_grave_info
    {
      // This getter returns null until tag 126 has been read or the setter has stored an object,
      // the same as every other member.
      get { return _rsp_get_grave_info; }
      set { _rsp_get_grave_info = value; }
    }
    /// <summary>
    /// Holds the fields protobuf-net read but could not match to any tag above. It stays null until
    /// the serializer asks for it with createIfMissing set, and then holds the unknown data so it
    /// can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This method is reachable only through an IExtensible reference. It passes extensionObject by
    /// ref so that Extensible.GetExtensionObject can create and store the extension when
    /// createIfMissing is true; when createIfMissing is false and nothing is stored yet, the field
    /// stays null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
