/*
 * Defines protobuf-net message contracts for buying a hero, sending troops, cash and item notices,
 * prison and city updates, army speed-ups, scouting reports and gathering results. Each class
 * holds no logic. Its properties map to numbered protobuf fields, and larger messages nest smaller
 * ones; ScoutInfo, for example, combines the Scout* classes into one report tree. When writing,
 * protobuf-net matches fields by tag, skips any member whose value equals its declared default,
 * and omits null members and empty lists. When reading, it fills the read-only lists in place.
 * Every class keeps an extension slot, so fields with tags it does not declare are kept rather
 * than dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqHeroBuy")]
  public partial class CmdReqHeroBuy : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor before filling the message from a stream,
    /// so any field absent from the stream keeps its initializer value.
    /// </summary>
    public CmdReqHeroBuy() {}
    
    /// <summary>
    /// The initializer must match the DefaultValue attribute below. A hero_id of 0 is never
    /// written, and a reader that finds no field 1 keeps the initializer, so the two values must
    /// agree for 0 to round-trip.
    /// </summary>
    private int _hero_id = default(int);
    /// <summary>
    /// Tag 1, not the property name, identifies this value in the encoded bytes, and renumbering it
    /// breaks every peer built from this contract. TwosComplement writes a plain varint: small
    /// positive ids take one or two bytes, while any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }

    private int _cash = default(int);
    /// <summary>
    /// Worked encoding: cash = 150 is written as key 0x10 (2 &lt;&lt; 3, wire type 0) followed by
    /// the varint 0x96 0x01. cash = 0 writes nothing, so a receiver cannot tell a zero from an
    /// omitted field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }

    /// <summary>
    /// A null hero_name is skipped on write, so the receiver reads the empty string from this
    /// initializer rather than null.
    /// </summary>
    private string _hero_name = string.Empty;
    /// <summary>
    /// Strings use wire type 2: key 0x1A (3 &lt;&lt; 3 | 2), then a byte length, then the UTF-8
    /// bytes. A three-letter ASCII name therefore costs five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string hero_name
    {
      get { return _hero_name; }
      set { _hero_name = value; }
    }
    /// <summary>
    /// Stores fields read from the stream whose tags this class does not declare, so writing the
    /// instance back out keeps them. It stays null until protobuf-net first asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true;
    /// otherwise it can return null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspHeroBuy")]
  public partial class CmdRspHeroBuy : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Response whose first three members are nested messages. Each one is written only when
    /// non-null, so code reading a decoded instance must null-check hero_info, hero_count and
    /// hero_change_info before use.
    /// </summary>
    public CmdRspHeroBuy() {}
    
    /// <summary>
    /// When set, hero_info is written as key 0x0A, then the byte length of the encoded DBHeroInfo,
    /// then those bytes. An empty DBHeroInfo still produces the two bytes 0A 00, which decode to a
    /// non-null object.
    /// </summary>
    private DBHeroInfo _hero_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBHeroInfo hero_info
    {
      get { return _hero_info; }
      set { _hero_info = value; }
    }

    /// <summary>
    /// hero_count is tag 2 and can be present or absent independently of hero_info.
    /// </summary>
    private DBHeroCount _hero_count = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBHeroCount hero_count
    {
      get { return _hero_count; }
      set { _hero_count = value; }
    }

    private HeroChangeInfo _hero_change_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }

    /// <summary>
    /// Also named cash, but tags are scoped per message, so tag 4 here has no relation to tag 2 in
    /// CmdReqHeroBuy.
    /// </summary>
    private int _cash = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    /// <summary>
    /// Each message instance owns its own unknown-field store. Copying properties to a new instance
    /// does not carry these fields along.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnlockFileAndSendTroop")]
  public partial class CmdReqUnlockFileAndSendTroop : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request built only from nested messages. Any member left null is absent from the encoded
    /// bytes and decodes as null on the other side.
    /// </summary>
    public CmdReqUnlockFileAndSendTroop() {}
    
    /// <summary>
    /// The encoding depends only on tag 1, so renaming this C# property would leave the bytes
    /// unchanged.
    /// </summary>
    private Position _taget_position = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taget_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Position taget_position
    {
      get { return _taget_position; }
      set { _taget_position = value; }
    }

    /// <summary>
    /// from_position is a separate Position instance under tag 2. Sharing one Position object
    /// between both properties would simply encode it twice.
    /// </summary>
    private Position _from_position = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Position from_position
    {
      get { return _from_position; }
      set { _from_position = value; }
    }

    /// <summary>
    /// protobuf-net matches incoming fields by tag, not by position, so a stream that carries tag 3
    /// before tag 1 still fills the right properties.
    /// </summary>
    private ArmyInfo _army_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyInfo army_info
    {
      get { return _army_info; }
      set { _army_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspNoticeCashOrGoodsUpdate")]
  public partial class CmdRspNoticeCashOrGoodsUpdate : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Notice that pairs a scalar cash value with a repeated item list. Either part may be empty:
    /// cash 0 and an empty list together encode to zero bytes.
    /// </summary>
    public CmdRspNoticeCashOrGoodsUpdate() {}
    
    private int _cash = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    
    /// <summary>
    /// The list is read-only and has only a getter, so protobuf-net adds each decoded DBItemInfo to
    /// this same instance in stream order. Deserializing into an already populated message appends
    /// rather than replaces, so callers change the contents with Add or Clear.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DBItemInfo> _item_list = new global::System.Collections.Generic.List<DBItemInfo>();
    /// <summary>
    /// Repeated members carry no DefaultValue. An empty list writes nothing, and each element is
    /// written as its own tag-2 length-prefixed record, so three items produce three field-2
    /// entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DBItemInfo> item_list
    {
      get { return _item_list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionArmySpeed")]
  public partial class CmdReqUnionArmySpeed : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request of three ints. Each one equal to 0 is omitted, so the receiver sees a 0 id and an
    /// absent id identically.
    /// </summary>
    public CmdReqUnionArmySpeed() {}
    
    private int _army_user = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"army_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int army_user
    {
      get { return _army_user; }
      set { _army_user = value; }
    }

    /// <summary>
    /// army_inst_id is tag 2. Together with army_user it forms the pair this request carries, and
    /// nothing here checks that both are set.
    /// </summary>
    private int _army_inst_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int army_inst_id
    {
      get { return _army_inst_id; }
      set { _army_inst_id = value; }
    }

    /// <summary>
    /// item_id as a varint under tag 3. For example, 300 encodes as key 0x18 then 0xAC 0x02.
    /// </summary>
    private int _item_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspPrisonChange")]
  public partial class CmdRspPrisonChange : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries only a repeated list, so an instance whose list is empty encodes to zero bytes and
    /// still decodes to a valid message.
    /// </summary>
    public CmdRspPrisonChange() {}
    
    /// <summary>
    /// The field initializer guarantees the list exists after construction, so readers can iterate
    /// it without a null check even when the stream held no field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DBPrisonInfo> _prision_info_change = new global::System.Collections.Generic.List<DBPrisonInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"prision_info_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DBPrisonInfo> prision_info_change
    {
      get { return _prision_info_change; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspCityStatusChange")]
  public partial class CmdRspCityStatusChange : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Change notice whose three nested members are independent. A message may carry any subset of
    /// them, and each one absent reads back as null.
    /// </summary>
    public CmdRspCityStatusChange() {}
    
    /// <summary>
    /// uin is a varint under tag 1. Its default of 0 is never written.
    /// </summary>
    private int _uin = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uin
    {
      get { return _uin; }
      set { _uin = value; }
    }

    /// <summary>
    /// Written only when non-null. Assigning a fresh, empty SourceChangeInfo still emits a
    /// zero-length tag-2 record, which decodes as non-null.
    /// </summary>
    private SourceChangeInfo _source_change_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SourceChangeInfo source_change_info
    {
      get { return _source_change_info; }
      set { _source_change_info = value; }
    }

    private DBHeroInfo _hero_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBHeroInfo hero_info
    {
      get { return _hero_info; }
      set { _hero_info = value; }
    }

    /// <summary>
    /// hero_change_info uses tag 4 here but tag 3 in CmdRspHeroBuy. Tags are per message, so the
    /// same class can sit under different numbers.
    /// </summary>
    private HeroChangeInfo _hero_change_info = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutSourceInfo")]
  public partial class ScoutSourceInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Five separately tagged int counts. Each zero is skipped, so a report where only source3 is
    /// 40 encodes as just 0x18 0x28, two bytes.
    /// </summary>
    public ScoutSourceInfo() {}
    
    /// <summary>
    /// The five fields share one pattern: tag n holds sourcen, each initialized to 0 to match its
    /// DefaultValue.
    /// </summary>
    private int _source1 = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source1
    {
      get { return _source1; }
      set { _source1 = value; }
    }

    private int _source2 = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source2
    {
      get { return _source2; }
      set { _source2 = value; }
    }

    private int _source3 = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source3
    {
      get { return _source3; }
      set { _source3 = value; }
    }

    private int _source4 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source4
    {
      get { return _source4; }
      set { _source4 = value; }
    }

    /// <summary>
    /// source5 uses key 0x28 (5 &lt;&lt; 3). The tag numbers and their order form the wire layout
    /// that peers rely on.
    /// </summary>
    private int _source5 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source5
    {
      get { return _source5; }
      set { _source5 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutDefenceInfo")]
  public partial class ScoutDefenceInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Groups a count, a list of DefenceInfo entries and a dis_type value. The same three-part
    /// shape recurs in ScoutArmyInfo and ScoutReinforceUserInfo.
    /// </summary>
    public ScoutDefenceInfo() {}
    
    /// <summary>
    /// total is an unsigned 32-bit value written as a plain varint: one byte up to 127, five bytes
    /// at most, never negative. Nothing in this class ties it to defence_info.Count.
    /// </summary>
    private uint _total = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total
    {
      get { return _total; }
      set { _total = value; }
    }
    
    /// <summary>
    /// Read-only list filled in place during deserialization. Each DefenceInfo is written as its
    /// own length-prefixed tag-2 record.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DefenceInfo> _defence_info = new global::System.Collections.Generic.List<DefenceInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"defence_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DefenceInfo> defence_info
    {
      get { return _defence_info; }
    }

    /// <summary>
    /// dis_type follows the repeated field as tag 3. protobuf-net reads tags in whatever order they
    /// arrive, so declaration order does not constrain the stream.
    /// </summary>
    private int _dis_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dis_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dis_type
    {
      get { return _dis_type; }
      set { _dis_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutArmy")]
  public partial class ScoutArmy : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Pairs a nested ArmyDesc with an int army_type. ScoutArmyInfo and ScoutReinforceArmyInfo both
    /// use it as their list element.
    /// </summary>
    public ScoutArmy() {}
    
    /// <summary>
    /// A null army_desc is not written, so a ScoutArmy can arrive with only army_type set.
    /// </summary>
    private ArmyDesc _army_desc = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"army_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyDesc army_desc
    {
      get { return _army_desc; }
      set { _army_desc = value; }
    }

    private int _army_type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int army_type
    {
      get { return _army_type; }
      set { _army_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutArmyInfo")]
  public partial class ScoutArmyInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same shape as ScoutDefenceInfo but listing ScoutArmy entries. total is again stored
    /// separately from the list and is not derived from it.
    /// </summary>
    public ScoutArmyInfo() {}
    
    private uint _total = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total
    {
      get { return _total; }
      set { _total = value; }
    }
    
    /// <summary>
    /// Each element is a nested message, so every entry costs a key byte, a length prefix, and then
    /// the bytes of its own army_desc and army_type fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ScoutArmy> _army_info = new global::System.Collections.Generic.List<ScoutArmy>();
    [global::ProtoBuf.ProtoMember(2, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScoutArmy> army_info
    {
      get { return _army_info; }
    }

    private int _dis_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dis_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dis_type
    {
      get { return _dis_type; }
      set { _dis_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutReinforceArmyInfo")]
  public partial class ScoutReinforceArmyInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Per-user entry inside ScoutReinforceUserInfo. army_total here is a signed int, unlike the
    /// uint total counters of the enclosing messages, so a negative value would encode in ten
    /// bytes.
    /// </summary>
    public ScoutReinforceArmyInfo() {}
    
    private int _user_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    private int _army_total = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int army_total
    {
      get { return _army_total; }
      set { _army_total = value; }
    }
    
    /// <summary>
    /// Reuses ScoutArmy as the element type, so code that renders ScoutArmyInfo.army_info can
    /// handle these entries the same way.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ScoutArmy> _army_info = new global::System.Collections.Generic.List<ScoutArmy>();
    [global::ProtoBuf.ProtoMember(3, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScoutArmy> army_info
    {
      get { return _army_info; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutReinforceUserInfo")]
  public partial class ScoutReinforceUserInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Used twice in ScoutInfo, under tags 3 and 4. The enclosing tag decides which property
    /// receives it, not anything inside this class.
    /// </summary>
    public ScoutReinforceUserInfo() {}
    
    private uint _total = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total
    {
      get { return _total; }
      set { _total = value; }
    }
    
    /// <summary>
    /// One ScoutReinforceArmyInfo per list entry, appended in stream order. Duplicate user_id
    /// values are kept as separate entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ScoutReinforceArmyInfo> _rein_army_info = new global::System.Collections.Generic.List<ScoutReinforceArmyInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rein_army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScoutReinforceArmyInfo> rein_army_info
    {
      get { return _rein_army_info; }
    }

    private int _dis_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dis_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dis_type
    {
      get { return _dis_type; }
      set { _dis_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutBuildingInfo")]
  public partial class ScoutBuildingInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds only a repeated int list, so an empty list encodes to zero bytes.
    /// </summary>
    public ScoutBuildingInfo() {}
    
    /// <summary>
    /// Ints are written unpacked, one key per element: build_type [3, 5] becomes 08 03 08 05. An
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _build_type = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"build_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> build_type
    {
      get { return _build_type; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutHeroInfo")]
  public partial class ScoutHeroInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Four optional scalars. Each one equal to its default (0 or the empty string) is skipped, so
    /// a report with has_hero 0 and nothing else set encodes to zero bytes.
    /// </summary>
    public ScoutHeroInfo() {}
    
    /// <summary>
    /// has_hero is an int rather than a bool, so any value, not just 0 and 1, can travel in it.
    /// </summary>
    private int _has_hero = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"has_hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int has_hero
    {
      get { return _has_hero; }
      set { _has_hero = value; }
    }

    private int _hero_level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_level
    {
      get { return _hero_level; }
      set { _hero_level = value; }
    }

    private int _army_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"army_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int army_type
    {
      get { return _army_type; }
      set { _army_type = value; }
    }

    /// <summary>
    /// As with CmdReqHeroBuy.hero_name, a null value is skipped on write and decodes as the empty
    /// string.
    /// </summary>
    private string _hero_name = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string hero_name
    {
      get { return _hero_name; }
      set { _hero_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutArmyFuncInfo")]
  public partial class ScoutArmyFuncInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A func_id and param pair, carried as repeated entries in ScoutInfo.func_info. Each 0 is
    /// omitted.
    /// </summary>
    public ScoutArmyFuncInfo() {}
    
    private int _func_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"func_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int func_id
    {
      get { return _func_id; }
      set { _func_id = value; }
    }

    private int _param = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param
    {
      get { return _param; }
      set { _param = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoutInfo")]
  public partial class ScoutInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Root of a scouting report, made of optional nested sections under tags 1 to 6 and 8, a
    /// repeated func_info under tag 7, and a type value under tag 9. Absent sections decode as
    /// null, so consumers must null-check each one before reading it.
    /// </summary>
    public ScoutInfo() {}
    
    /// <summary>
    /// sourceinfo is tag 1. When set to a ScoutSourceInfo whose five counts are all 0, it still
    /// writes 0A 00 and arrives as a non-null, all-zero object.
    /// </summary>
    private ScoutSourceInfo _sourceinfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sourceinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ScoutSourceInfo sourceinfo
    {
      get { return _sourceinfo; }
      set { _sourceinfo = value; }
    }

    private ScoutArmyInfo _army_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ScoutArmyInfo army_info
    {
      get { return _army_info; }
      set { _army_info = value; }
    }

    /// <summary>
    /// coll_army_info and user_info share the type ScoutReinforceUserInfo. Only their tags, 3 and
    /// 4, keep them apart in the encoded bytes.
    /// </summary>
    private ScoutReinforceUserInfo _coll_army_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"coll_army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ScoutReinforceUserInfo coll_army_info
    {
      get { return _coll_army_info; }
      set { _coll_army_info = value; }
    }

    private ScoutReinforceUserInfo _user_info = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ScoutReinforceUserInfo user_info
    {
      get { return _user_info; }
      set { _user_info = value; }
    }

    /// <summary>
    /// building_info is tag 5. A set instance with an empty build_type list still writes the two
    /// bytes 2A 00.
    /// </summary>
    private ScoutBuildingInfo _building_info = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"building_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ScoutBuildingInfo building_info
    {
      get { return _building_info; }
      set { _building_info = value; }
    }

    private ScoutHeroInfo _hero_info = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hero_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ScoutHeroInfo hero_info
    {
      get { return _hero_info; }
      set { _hero_info = value; }
    }
    
    /// <summary>
    /// The only repeated member in ScoutInfo. It is created here, so it is never null, and
    /// protobuf-net appends each decoded ScoutArmyFuncInfo to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ScoutArmyFuncInfo> _func_info = new global::System.Collections.Generic.List<ScoutArmyFuncInfo>();
    [global::ProtoBuf.ProtoMember(7, Name=@"func_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScoutArmyFuncInfo> func_info
    {
      get { return _func_info; }
    }

    /// <summary>
    /// defence_info is tag 8, declared after the repeated tag 7.
    /// </summary>
    private ScoutDefenceInfo _defence_info = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"defence_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ScoutDefenceInfo defence_info
    {
      get { return _defence_info; }
      set { _defence_info = value; }
    }

    /// <summary>
    /// type is a plain int under tag 9 with key 0x48. A 0 is omitted, so the receiver reads 0
    /// whether or not it was sent.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SourceHelpInfo")]
  public partial class SourceHelpInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same field layout as ScoutSourceInfo: five int counts under tags 1 to 5. Because decoding
    /// goes by tag, bytes written from one decode cleanly as the other, even though the C# types
    /// are distinct.
    /// </summary>
    public SourceHelpInfo() {}
    
    private int _source1 = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source1
    {
      get { return _source1; }
      set { _source1 = value; }
    }

    private int _source2 = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source2
    {
      get { return _source2; }
      set { _source2 = value; }
    }

    private int _source3 = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source3
    {
      get { return _source3; }
      set { _source3 = value; }
    }

    private int _source4 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source4
    {
      get { return _source4; }
      set { _source4 = value; }
    }

    /// <summary>
    /// source5 is the last of the five counts. As with the others, a 0 is not written.
    /// </summary>
    private int _source5 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source5
    {
      get { return _source5; }
      set { _source5 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GatherInfo")]
  public partial class GatherInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A list of AwardInfo entries plus two int scalars. An instance with an empty list and both
    /// ints at 0 encodes to zero bytes.
    /// </summary>
    public GatherInfo() {}
    
    /// <summary>
    /// Read-only and filled in place. Merging a second GatherInfo stream into an existing instance
    /// appends its awards after the ones already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardInfo> _award_info = new global::System.Collections.Generic.List<AwardInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"award_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardInfo> award_info
    {
      get { return _award_info; }
    }

    /// <summary>
    /// source under tag 2 is independent of how many awards the list holds, and nothing in this
    /// class relates the two.
    /// </summary>
    private int _source = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source
    {
      get { return _source; }
      set { _source = value; }
    }

    /// <summary>
    /// param under tag 3. For example, 1000 encodes as key 0x18 then the varint 0xE8 0x07.
    /// </summary>
    private int _param = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param
    {
      get { return _param; }
      set { _param = value; }
    }
    /// <summary>
    /// The unknown-field store here lets fields with tags this class does not declare pass through
    /// decode and re-encode unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
}
