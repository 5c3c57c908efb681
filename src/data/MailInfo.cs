/*
 * Defines protobuf-net message contracts for mail data. MailDesc nests optional result
 * sub-messages, two of which, MissileFightData and MonsteFightData, are declared here; MailInfo
 * carries string params and bookmark entries; DBMail groups four DBMailList counter records;
 * DBMailUnionGift wraps a single list. Every type keeps its state in fields behind plain
 * properties, with no logic beyond what protobuf-net does from the attributes: scalars equal to
 * their declared default are not written, absent fields keep their starting value, and repeated
 * members are get-only lists the deserializer fills. Each class keeps undeclared fields in an
 * extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
  /// <summary>
  /// Protobuf binary identifies members only by the numbers in ProtoMember, so renumbering a member
  /// breaks exchange with existing encoded data, while renaming a property does not.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MissileFightData")]
  public class MissileFightData : IExtensible
  {
    /// <summary>
    /// Message-typed members start null and, with DefaultValue(null), are written only when set;
    /// code reading decoded data must handle null for any sub-message the sender left out.
    /// </summary>
    private Position _fight_pos;
    /// <summary>
    /// Both results share the MissileResult type and are told apart only by field number, 2 for
    /// attack and 3 for defence.
    /// </summary>
    private MissileResult _attack_result;
    private MissileResult _defence_result;
    /// <summary>
    /// Nothing here ties the four building counts together; whatever values are assigned or decoded
    /// are kept as they are, negatives included.
    /// </summary>
    private int _defence_building_num;
    private int _defence_building_lose;
    private int _defence_building_left;
    private int _defence_building_recover;
    private int _destory_energy;
    private int _energy_left;
    private IExtension extensionObject;
    /// <summary>
    /// protobuf-net creates instances through this public parameterless constructor while decoding.
    /// </summary>
    public MissileFightData () {}
    
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"fight_pos", DataFormat = DataFormat.Default)]
    public Position fight_pos
    {
      get {return _fight_pos; }
      set {_fight_pos = value;}
    }
    /// <summary>
    /// Attribute order on a member has no effect; only the values inside ProtoMember and
    /// DefaultValue matter.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"attack_result", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public MissileResult attack_result
    {
      get {return _attack_result; }
      set {_attack_result = value;}
    }
    [ProtoMember(3, IsRequired = false, Name=@"defence_result", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public MissileResult defence_result
    {
      get {return _defence_result; }
      set {_defence_result = value;}
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint: key byte 0x20 for field 4, then 12 becomes
    /// the single byte 0x0C, while a negative value such as -1 takes ten bytes.
    /// </summary>
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(4, IsRequired = false, Name=@"defence_building_num", DataFormat = DataFormat.TwosComplement)]
    public int defence_building_num
    {
      get {return _defence_building_num; }
      set {_defence_building_num = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(5, IsRequired = false, Name=@"defence_building_lose", DataFormat = DataFormat.TwosComplement)]
    public int defence_building_lose
    {
      get {return _defence_building_lose; }
      set {_defence_building_lose = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(6, IsRequired = false, Name=@"defence_building_left", DataFormat = DataFormat.TwosComplement)]
    public int defence_building_left
    {
      get {return _defence_building_left; }
      set {_defence_building_left = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(7, IsRequired = false, Name=@"defence_building_recover", DataFormat = DataFormat.TwosComplement)]
    public int defence_building_recover
    {
      get {return _defence_building_recover; }
      set {_defence_building_recover = value;}
    }
    /// <summary>
    /// Binary encoding uses only field number 8, so the Name string matters for schema output, not
    /// for decoding.
    /// </summary>
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(8, IsRequired = false, Name=@"destory_energy", DataFormat = DataFormat.TwosComplement)]
    public int destory_energy
    {
      get {return _destory_energy; }
      set {_destory_energy = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(9, IsRequired = false, Name=@"energy_left", DataFormat = DataFormat.TwosComplement)]
    public int energy_left
    {
      get {return _energy_left; }
      set {_energy_left = value;}
    }
    /// <summary>
    /// Same extension pattern as every class in this file: fields read during decode that this
    /// class lacks are stored here.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// An int pair held in MonsteFightData's repeated field 9; the class gives no meaning to the
  /// values, and duplicate type entries are allowed.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MonsterAttackType")]
  public class MonsterAttackType : IExtensible
  {
    private int _type;
    private int _count;
    private IExtension extensionObject;
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get {return _type; }
      set {_type = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get {return _count; }
      set {_count = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Wire name and class name both read MonsteFightData; MailDesc refers to it at field 8.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MonsteFightData")]
  public class MonsteFightData : IExtensible
  {
    private int _user_id;
    private string _user_name = string.Empty;
    private int _monster_id;
    private int _hero_xp;
    /// <summary>
    /// Current and lost hit points are separate fields; nothing derives one from the other or
    /// checks them against a maximum.
    /// </summary>
    private int _monster_cur_hp;
    private int _monster_loss_hp;
    /// <summary>
    /// Collection fields are readonly and built with the instance, so the lists are never null;
    /// protobuf-net adds decoded elements to them instead of replacing them, and callers change
    /// contents through the get-only properties.
    /// </summary>
    private readonly List<AwardInfo> _award_info = new List<AwardInfo>();
    private readonly List<BufStatusInfo> _buf_status_info = new List<BufStatusInfo>();
    private readonly List<MonsterAttackType> _attack_type = new List<MonsterAttackType>();
    private readonly List<ArmyResult> _army_result = new List<ArmyResult>();
    private IExtension extensionObject;
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
    public int user_id
    {
      get {return _user_id; }
      set {_user_id = value;}
    }
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default)]
    public string user_name
    {
      get {return _user_name; }
      set {_user_name = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(3, IsRequired = false, Name=@"monster_id", DataFormat = DataFormat.TwosComplement)]
    public int monster_id
    {
      get {return _monster_id; }
      set {_monster_id = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(4, IsRequired = false, Name=@"hero_xp", DataFormat = DataFormat.TwosComplement)]
    public int hero_xp
    {
      get {return _hero_xp; }
      set {_hero_xp = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(5, IsRequired = false, Name=@"monster_cur_hp", DataFormat = DataFormat.TwosComplement)]
    public int monster_cur_hp
    {
      get {return _monster_cur_hp; }
      set {_monster_cur_hp = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(6, IsRequired = false, Name=@"monster_loss_hp", DataFormat = DataFormat.TwosComplement)]
    public int monster_loss_hp
    {
      get {return _monster_loss_hp; }
      set {_monster_loss_hp = value;}
    }
    /// <summary>
    /// Repeated field: each element is written as its own field 7 entry in list order, and an empty
    /// list writes nothing, so an empty list and an absent field decode the same.
    /// </summary>
    [ProtoMember(7, Name=@"award_info", DataFormat = DataFormat.Default)]
    public List<AwardInfo> award_info
    {
      get { return _award_info; }
    }
    
    /// <summary>
    /// Field 8 follows the same repeated rules as award_info; entries keep their order and
    /// duplicates are kept.
    /// </summary>
    [ProtoMember(8, Name=@"buf_status_info", DataFormat = DataFormat.Default)]
    public List<BufStatusInfo> buf_status_info
    {
      get { return _buf_status_info; }
    }
    
    [ProtoMember(9, Name=@"attack_type", DataFormat = DataFormat.Default)]
    public List<MonsterAttackType> attack_type
    {
      get { return _attack_type; }
    }
    
    /// <summary>
    /// Elements are encoded as length-delimited sub-messages under field 10, in list order.
    /// </summary>
    [ProtoMember(10, Name=@"army_result", DataFormat = DataFormat.Default)]
    public List<ArmyResult> army_result
    {
      get { return _army_result; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Plain record with no logic; the flags are whole ints, so nothing here limits save_flag or
  /// read_flag to 0 or 1.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MailInfo")]
  public class MailInfo : IExtensible
  {
    private int _inst_id;
    private int _from_uin;
    private int _to_uin;
    private int _word_id;
    /// <summary>
    /// Strings in param are told apart only by their order, since each is just another field 5
    /// entry on the wire.
    /// </summary>
    private readonly List<string> _param = new List<string>();
    private int _index;
    private int _save_flag;
    /// <summary>
    /// Unsigned, so TwosComplement here writes the uint as a varint; a value above int.MaxValue
    /// such as 3000000000 still fits and encodes in five bytes.
    /// </summary>
    private uint _create_time;
    private int _read_flag;
    private readonly List<BookmarkInfo> _bookmark_info = new List<BookmarkInfo>();
    private IExtension extensionObject;
    
    /// <summary>
    /// The DefaultValue must stay equal to the field's starting value: protobuf-net skips writing a
    /// value equal to it, and a reader with the field absent keeps the starting value, so with a
    /// mismatch a value of 5 under DefaultValue 5 would come back as 0.
    /// </summary>
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = DataFormat.TwosComplement)]
    public int inst_id
    {
      get {return _inst_id; }
      set {_inst_id = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(2, IsRequired = false, Name=@"from_uin", DataFormat = DataFormat.TwosComplement)]
    public int from_uin
    {
      get {return _from_uin; }
      set {_from_uin = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(3, IsRequired = false, Name=@"to_uin", DataFormat = DataFormat.TwosComplement)]
    public int to_uin
    {
      get {return _to_uin; }
      set {_to_uin = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(4, IsRequired = false, Name=@"word_id", DataFormat = DataFormat.TwosComplement)]
    public int word_id
    {
      get {return _word_id; }
      set {_word_id = value;}
    }
    [ProtoMember(5, Name=@"param", DataFormat = DataFormat.Default)]
    public List<string> param
    {
      get { return _param; }
    }
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(6, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get {return _index; }
      set {_index = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(7, IsRequired = false, Name=@"save_flag", DataFormat = DataFormat.TwosComplement)]
    public int save_flag
    {
      get {return _save_flag; }
      set {_save_flag = value;}
    }
    /// <summary>
    /// default(uint) is 0, matching the uninitialised field, so a zero create_time is omitted on
    /// write and reads back as 0.
    /// </summary>
    [DefaultValue(default(uint))]
    [ProtoMember(8, IsRequired = false, Name=@"create_time", DataFormat = DataFormat.TwosComplement)]
    public uint create_time
    {
      get {return _create_time; }
      set {_create_time = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(9, IsRequired = false, Name=@"read_flag", DataFormat = DataFormat.TwosComplement)]
    public int read_flag
    {
      get {return _read_flag; }
      set {_read_flag = value;}
    }
    [ProtoMember(10, Name=@"bookmark_info", DataFormat = DataFormat.Default)]
    public List<BookmarkInfo> bookmark_info
    {
      get { return _bookmark_info; }
    }
    /// <summary>
    /// Keeps fields this class doesn't declare, so decoding and then re-encoding a MailInfo doesn't
    /// drop them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Every sub-message member is independent and optional; nothing in this class links type or flag
  /// to which of fields 3 to 8 is set, so after decoding several, one or none may be present.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MailDesc")]
  public class MailDesc : IExtensible
  {
    private int _type;
    private int _flag;
    /// <summary>
    /// Each of these references stays null unless assigned or present in the decoded bytes.
    /// </summary>
    private FightData _fight_data;
    private MissileFightData _missile_fight_result;
    private ScoutInfo _scout_info;
    private SourceHelpInfo _source_help_info;
    private GatherInfo _gather_info;
    /// <summary>
    /// Field 8 holds the MonsteFightData type declared above, as field 4 holds MissileFightData.
    /// </summary>
    private MonsteFightData _monste_fight_result;
    private IExtension extensionObject;
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get {return _type; }
      set {_type = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    public int flag
    {
      get {return _flag; }
      set {_flag = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"fight_data", DataFormat = DataFormat.Default)]
    public FightData fight_data
    {
      get {return _fight_data; }
      set {_fight_data = value;}
    }
    [ProtoMember(4, IsRequired = false, Name=@"missile_fight_result", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public MissileFightData missile_fight_result
    {
      get {return _missile_fight_result; }
      set {_missile_fight_result = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(5, IsRequired = false, Name=@"scout_info", DataFormat = DataFormat.Default)]
    public ScoutInfo scout_info
    {
      get {return _scout_info; }
      set {_scout_info = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(6, IsRequired = false, Name=@"source_help_info", DataFormat = DataFormat.Default)]
    public SourceHelpInfo source_help_info
    {
      get {return _source_help_info; }
      set {_source_help_info = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(7, IsRequired = false, Name=@"gather_info", DataFormat = DataFormat.Default)]
    public GatherInfo gather_info
    {
      get {return _gather_info; }
      set {_gather_info = value;}
    }
    [ProtoMember(8, IsRequired = false, Name=@"monste_fight_result", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public MonsteFightData monste_fight_result
    {
      get {return _monste_fight_result; }
      set {_monste_fight_result = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Wraps one repeated field so a list of DBUnionUserGift can travel as a single message; the list
  /// is never null and starts empty.
  /// </summary>
  [Serializable, ProtoContract(Name = @"DBMailUnionGift")]
  public class DBMailUnionGift : IExtensible
  {
    private readonly List<DBUnionUserGift> _union_user_gift_list = new List<DBUnionUserGift>();
    private IExtension extensionObject;
    
    [ProtoMember(1, Name=@"union_user_gift_list", DataFormat = DataFormat.Default)]
    public List<DBUnionUserGift> union_user_gift_list
    {
      get { return _union_user_gift_list; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Three counters with no logic; nothing here keeps recv_num at or below total_num, and callers
  /// set them directly.
  /// </summary>
  [Serializable, ProtoContract(Name = @"DBMailList")]
  public class DBMailList : IExtensible
  {
    private int _total_num;
    private int _recv_num;
    private int _type;
    private IExtension extensionObject;
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(1, IsRequired = false, Name=@"total_num", DataFormat = DataFormat.TwosComplement)]
    public int total_num
    {
      get {return _total_num; }
      set {_total_num = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(2, IsRequired = false, Name=@"recv_num", DataFormat = DataFormat.TwosComplement)]
    public int recv_num
    {
      get {return _recv_num; }
      set {_recv_num = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get {return _type; }
      set {_type = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Four DBMailList slots at fields 1 to 4, each null until set; code reading a decoded DBMail
  /// must check each slot before use.
  /// </summary>
  [Serializable, ProtoContract(Name = @"DBMail")]
  public class DBMail : IExtensible
  {
    private DBMailList _c2c_info;
    private DBMailList _report_info;
    private DBMailList _save_info;
    private DBMailList _self_info;
    private IExtension extensionObject;
    
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"c2c_info", DataFormat = DataFormat.Default)]
    public DBMailList c2c_info
    {
      get {return _c2c_info; }
      set {_c2c_info = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"report_info", DataFormat = DataFormat.Default)]
    public DBMailList report_info
    {
      get {return _report_info; }
      set {_report_info = value;}
    }
    [ProtoMember(3, IsRequired = false, Name=@"save_info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DBMailList save_info
    {
      get {return _save_info; }
      set {_save_info = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"self_info", DataFormat = DataFormat.Default)]
    public DBMailList self_info
    {
      get {return _self_info; }
      set {_self_info = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
