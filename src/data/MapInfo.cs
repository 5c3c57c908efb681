/*
 * Defines protobuf-net message contracts for map queries and moves. CmdReqMapInfo carries a list
 * of AreaPosition entries and a flag; CmdRspMapInfo holds one list per node kind plus one optional
 * center node; CmdRspArmyInfo carries army entries; CmdReqMove and CmdRspMove share field numbers
 * 1 to 3 with matching types. The classes only hold data: encoding follows the attributes, zero
 * ints and null sub-messages are omitted, and get-only lists are filled by the deserializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
  [Serializable, ProtoContract(Name = @"CmdReqMapInfo")]
  public class CmdReqMapInfo : IExtensible
  {
    /// <summary>
    /// begin is repeated, so a request can hold zero or more AreaPosition entries; with none,
    /// nothing is written for field 1.
    /// </summary>
    private readonly List<AreaPosition> _begin = new List<AreaPosition>();
    /// <summary>
    /// first_flag is an int, not a bool; any value is accepted, and 0 is the omitted default.
    /// </summary>
    private int _first_flag;
    private IExtension extensionObject;
    [ProtoMember(1, Name=@"begin", DataFormat = DataFormat.Default)]
    public List<AreaPosition> begin
    {
      get { return _begin; }
    }
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(2, IsRequired = false, Name=@"first_flag", DataFormat = DataFormat.TwosComplement)]
    public int first_flag
    {
      get {return _first_flag; }
      set {_first_flag = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Each node kind has its own list and field number, so a decoder sorts entries by field number
  /// rather than by anything inside the node; each list may be empty on its own.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CmdRspMapInfo")]
  public class CmdRspMapInfo : IExtensible
  {
    private readonly List<MapCityNode> _mapcitynode_list = new List<MapCityNode>();
    private readonly List<MapSouceNode> _mapsoucenode_list = new List<MapSouceNode>();
    private readonly List<MapCampNode> _mapcampnode_list = new List<MapCampNode>();
    private readonly List<MapMonsterNode> _mapmonsternode_list = new List<MapMonsterNode>();
    /// <summary>
    /// Unlike the lists, the center node is a single optional member and is null when field 5 was
    /// absent.
    /// </summary>
    private MapCenterNode _mapcenternode;
    private int _client_push;
    private IExtension extensionObject;
    [ProtoMember(1, Name=@"mapcitynode_list", DataFormat = DataFormat.Default)]
    public List<MapCityNode> mapcitynode_list
    {
      get { return _mapcitynode_list; }
    }
    
    [ProtoMember(2, Name=@"mapsoucenode_list", DataFormat = DataFormat.Default)]
    public List<MapSouceNode> mapsoucenode_list
    {
      get { return _mapsoucenode_list; }
    }
    
    [ProtoMember(3, Name=@"mapcampnode_list", DataFormat = DataFormat.Default)]
    public List<MapCampNode> mapcampnode_list
    {
      get { return _mapcampnode_list; }
    }
    
    [ProtoMember(4, Name=@"mapmonsternode_list", DataFormat = DataFormat.Default)]
    public List<MapMonsterNode> mapmonsternode_list
    {
      get { return _mapmonsternode_list; }
    }
    
    [DefaultValue(null)]
    [ProtoMember(5, IsRequired = false, Name=@"mapcenternode", DataFormat = DataFormat.Default)]
    public MapCenterNode mapcenternode
    {
      get {return _mapcenternode; }
      set {_mapcenternode = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(6, IsRequired = false, Name=@"client_push", DataFormat = DataFormat.TwosComplement)]
    public int client_push
    {
      get {return _client_push; }
      set {_client_push = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  [Serializable, ProtoContract(Name = @"CmdRspArmyInfo")]
  public class CmdRspArmyInfo : IExtensible
  {
    private readonly List<ArmyShowInfo> _armyinfo_list = new List<ArmyShowInfo>();
    /// <summary>
    /// The army list and total_flag are independent; nothing here relates the flag to the list
    /// length.
    /// </summary>
    private int _total_flag;
    private IExtension extensionObject;
    [ProtoMember(1, Name=@"armyinfo_list", DataFormat = DataFormat.Default)]
    public List<ArmyShowInfo> armyinfo_list
    {
      get { return _armyinfo_list; }
    }
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(2, IsRequired = false, Name=@"total_flag", DataFormat = DataFormat.TwosComplement)]
    public int total_flag
    {
      get {return _total_flag; }
      set {_total_flag = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [Serializable, ProtoContract(Name = @"CmdReqMove")]
  public class CmdReqMove : IExtensible
  {
    /// <summary>
    /// Both positions are optional sub-messages and stay null when not sent, so code handling a
    /// decoded move must check them.
    /// </summary>
    private Position _target_position;
    private Position _from_position;
    private int _item_id;
    private IExtension extensionObject;
    
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"target_position", DataFormat = DataFormat.Default)]
    public Position target_position
    {
      get {return _target_position; }
      set {_target_position = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"from_position", DataFormat = DataFormat.Default)]
    public Position from_position
    {
      get {return _from_position; }
      set {_from_position = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    public int item_id
    {
      get {return _item_id; }
      set {_item_id = value;}
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Fields 1 to 3 match CmdReqMove in number and type, so bytes written from a CmdReqMove decode
  /// here with item_num and cash left at 0; going the other way, fields 4 and 5 land in
  /// CmdReqMove's extension object.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CmdRspMove")]
  public class CmdRspMove : IExtensible
  {
    private Position _target_position;
    private Position _from_position;
    private int _item_id;
    private int _item_num;
    private int _cash;
    private IExtension extensionObject;
    
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"target_position", DataFormat = DataFormat.Default)]
    public Position target_position
    {
      get {return _target_position; }
      set {_target_position = value;}
    }
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"from_position", DataFormat = DataFormat.Default)]
    public Position from_position
    {
      get {return _from_position; }
      set {_from_position = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    public int item_id
    {
      get {return _item_id; }
      set {_item_id = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(4, IsRequired = false, Name=@"item_num", DataFormat = DataFormat.TwosComplement)]
    public int item_num
    {
      get {return _item_num; }
      set {_item_num = value;}
    }
    /// <summary>
    /// cash is a signed int under TwosComplement, so a negative value is accepted and encodes in
    /// ten bytes.
    /// </summary>
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(5, IsRequired = false, Name=@"cash", DataFormat = DataFormat.TwosComplement)]
    public int cash
    {
      get {return _cash; }
      set {_cash = value;}
    }
    /// <summary>
    /// Extension holder as in the other contracts; it is created lazily, only when protobuf-net
    /// asks with createIfMissing true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
