/*
 * Declares more protobuf-net contracts in namespace data, each a storage-only partial class whose
 * ProtoMember tag numbers fix the wire layout. SuperWeaponInfo, EnergyCircle and ProtectCircle
 * nest inside DBSuperWeaponInfo, which also holds a repeated list of SuperWeaponInfo, and
 * SuperWeaponInfo is returned on its own by two response classes. Request and response classes are
 * paired by name only, and no method here builds one from the other. Ints and the one uint default
 * to 0 and references to null, and those values are omitted when written.
 */
namespace data {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SuperWeaponInfo")]
  public partial class SuperWeaponInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Three int fields at tags 1 to 3, each varint-encoded and each omitted when 0. This type is
    /// used alone in responses and as the element type of DBSuperWeaponInfo.super_weapon_list.
    /// </summary>
    public SuperWeaponInfo() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _inst_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inst_id {
      // Tag 2; DBSuperWeaponInfo and CmdReqGetSuperWeaponInfo also carry an int inst_id, at tag 1
      // in both, so the same value travels under different tags depending on the class.
      get { return _inst_id; }
      set { _inst_id = value; }
    }
    /// <summary>
    /// Tag 3; protobuf-net does not check the value, so any int is accepted and written, including
    /// negatives, which cost ten bytes.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status {
      get { return _status; }
      set { _status = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnergyCircle")]
  public partial class EnergyCircle : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Holds max and energy as int and energy_charge_time as uint. The class does not clamp energy
    /// to max or relate the three values in any way.
    /// </summary>
    public EnergyCircle() {}
    
    private int _max;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max {
      get { return _max; }
      set { _max = value; }
    }
    private int _energy;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy {
      get { return _energy; }
      set { _energy = value; }
    }
    /// <summary>
    /// The only uint among these contracts. With TwosComplement on a uint, protobuf-net writes a
    /// plain unsigned varint, so values above int.MaxValue take five bytes and are not
    /// sign-extended.
    /// </summary>
    private uint _energy_charge_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energy_charge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint energy_charge_time {
      get { return _energy_charge_time; }
      set { _energy_charge_time = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// As in every class here, the extension object is created only when protobuf-net or a caller
    /// asks with createIfMissing true.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProtectCircle")]
  public partial class ProtectCircle : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both times are int, unlike EnergyCircle.energy_charge_time, which is uint, so arithmetic
    /// across the two classes needs a cast. Both default to 0 and are skipped when 0.
    /// </summary>
    public ProtectCircle() {}
    
    private int _begin_time;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int begin_time {
      get { return _begin_time; }
      set { _begin_time = value; }
    }
    private int _last_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_time {
      get { return _last_time; }
      set { _last_time = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBSuperWeaponInfo")]
  public partial class DBSuperWeaponInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Combines an int, a repeated list and two nested messages at tags 1 to 4. A reader gets an
    /// empty list and null circles for whatever the sender left out.
    /// </summary>
    public DBSuperWeaponInfo() {}
    
    private int _inst_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inst_id {
      get { return _inst_id; }
      set { _inst_id = value; }
    }
    /// <summary>
    /// Readonly, never-null list at tag 2 with no setter. Protobuf-net appends each SuperWeaponInfo
    /// it reads, so deserializing into an instance that already has entries keeps them and adds the
    /// new ones after them, and duplicates are not filtered.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SuperWeaponInfo> _super_weapon_list = new global::System.Collections.Generic.List<SuperWeaponInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"super_weapon_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SuperWeaponInfo> super_weapon_list {
      get { return _super_weapon_list; }
    }
  
    /// <summary>
    /// Nested EnergyCircle at tag 3, null when absent. An EnergyCircle whose three fields are all 0
    /// is still written as an empty length-prefixed entry, so on the wire a present but all-zero
    /// circle differs from null.
    /// </summary>
    private EnergyCircle _energy_circle;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energy_circle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EnergyCircle energy_circle {
      get { return _energy_circle; }
      set { _energy_circle = value; }
    }
    /// <summary>
    /// Nested ProtectCircle at tag 4, with the same null handling as energy_circle.
    /// </summary>
    private ProtectCircle _protect_circle;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"protect_circle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ProtectCircle protect_circle {
      get { return _protect_circle; }
      set { _protect_circle = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SuperWeaponBuildingInfo")]
  public partial class SuperWeaponBuildingInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries type at tag 1 and source1 to source6 at tags 2 to 7, each a separate int rather than
    /// a repeated field, so the class fixes the count at six. Each is written only when nonzero;
    /// for example, a message with only source3 set holds tag 4, plus tag 1 if type is nonzero.
    /// </summary>
    public SuperWeaponBuildingInfo() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _source1;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source1 {
      get { return _source1; }
      set { _source1 = value; }
    }
    private int _source2;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source2 {
      get { return _source2; }
      set { _source2 = value; }
    }
    private int _source3;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source3 {
      get { return _source3; }
      set { _source3 = value; }
    }
    private int _source4;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source4 {
      get { return _source4; }
      set { _source4 = value; }
    }
    private int _source5;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source5 {
      get { return _source5; }
      set { _source5 = value; }
    }
    private int _source6;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"source6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source6 {
      get { return _source6; }
      set { _source6 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBuildSuperWeapon")]
  public partial class CmdReqBuildSuperWeapon : global::ProtoBuf.IExtensible {
    public CmdReqBuildSuperWeapon() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Tag 2; after a read, a build_type of 0 cannot be told apart from an unset field.
    /// </summary>
    private int _build_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"build_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int build_type {
      get { return _build_type; }
      set { _build_type = value; }
    }
    /// <summary>
    /// Cash is at tag 3 here but at tag 2 in CmdRspBuildSuperWeapon. The two classes do not share a
    /// wire layout, so values must be copied property by property rather than by reparsing bytes.
    /// </summary>
    private int _cash;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash {
      get { return _cash; }
      set { _cash = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspBuildSuperWeapon")]
  public partial class CmdRspBuildSuperWeapon : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Mixes two ints with three nested messages at tags 3 to 5, and each nested member reads back
    /// null when the sender omitted it.
    /// </summary>
    public CmdRspBuildSuperWeapon() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _cash;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash {
      get { return _cash; }
      set { _cash = value; }
    }
    private ProgressInfo _progress_info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ProgressInfo progress_info {
      get { return _progress_info; }
      set { _progress_info = value; }
    }
    /// <summary>
    /// SourceChangeInfo at tag 4, a nested message defaulting to null, so to a reader its absence
    /// looks the same as an unset property.
    /// </summary>
    private SourceChangeInfo _source_change_info;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SourceChangeInfo source_change_info {
      get { return _source_change_info; }
      set { _source_change_info = value; }
    }
    /// <summary>
    /// The same SuperWeaponInfo type that CmdRspGetSuperWeaponInfo returns as info, here at tag 5
    /// rather than tag 1.
    /// </summary>
    private SuperWeaponInfo _super_weapon_info;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"super_weapon_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SuperWeaponInfo super_weapon_info {
      get { return _super_weapon_info; }
      set { _super_weapon_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetSuperWeaponInfo")]
  public partial class CmdReqGetSuperWeaponInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// One int at tag 1; an inst_id of 0 produces an empty message, the same bytes as a new
    /// instance.
    /// </summary>
    public CmdReqGetSuperWeaponInfo() {}
    
    private int _inst_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inst_id {
      get { return _inst_id; }
      set { _inst_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetSuperWeaponInfo")]
  public partial class CmdRspGetSuperWeaponInfo : global::ProtoBuf.IExtensible {
    public CmdRspGetSuperWeaponInfo() {}
    
    /// <summary>
    /// Single SuperWeaponInfo at tag 1. If the sender leaves it null, nothing is written and the
    /// reader gets null, while a non-null instance with all fields 0 arrives as an empty, non-null
    /// object.
    /// </summary>
    private SuperWeaponInfo _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SuperWeaponInfo info {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Keeps unknown tags so they survive a round trip, like the extension object in every other
    /// contract here.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
