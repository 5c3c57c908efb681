/*
 * Declares protobuf-net contracts for hero history, award collection and missions. The
 * hero-history and award requests carry only revert. The mission classes all share a MissionKind
 * type plus an inst_id; the begin reply adds progress_info and DBMissionData, and the gift request
 * adds step. Each property passes straight through to its field, wire placement is fixed by the
 * ProtoMember tag, and IExtensible keeps unrecognised tags so they survive a decode and re-encode.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
  //获取英雄历史信息请求
  [Serializable, ProtoContract(Name = @"CmdReqGetHeroHistory")]
  public class CmdReqGetHeroHistory : IExtensible
  {
    /// <summary>
    /// revert is the only field, so with revert 0 the serialized request is zero bytes long. A
    /// negative revert is written as a ten-byte varint.
    /// </summary>
    private int _revert;
    
    [ProtoMember(1, IsRequired = false, Name = @"revert", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int revert
    {
      get { return _revert; }
      set { _revert = value; }
    }

    /// <summary>
    /// GetExtensionObject lazily creates the unknown-field store through the ref argument. Asking
    /// with createIfMissing false leaves extensionObject null when nothing unknown was read.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name = @"CmdRspGetHeroHistory")]
  public class CmdRspGetHeroHistory : IExtensible
  {
    /// <summary>
    /// hero_history is null after decoding whenever the sender omitted it, so code reading it must
    /// check before use.
    /// </summary>
    private HeroHistory _hero_history;
    
    [ProtoMember(1, IsRequired = false, Name = @"hero_history", DataFormat = DataFormat.Default), DefaultValue(null)]
    public HeroHistory hero_history
    {
      get { return _hero_history; }
      set { _hero_history = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }


  [Serializable, ProtoContract(Name = @"CmdReqGetAward")]
  public class CmdReqGetAward : IExtensible
  {
    /// <summary>
    /// This has the same single-int layout as CmdReqGetHeroHistory. The two are told apart only by
    /// the class the receiver decodes into, not by anything in the bytes.
    /// </summary>
    private int _revert;
    
    [ProtoMember(1, IsRequired = false, Name = @"revert", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int revert
    {
      get { return _revert; }
      set { _revert = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }


  [Serializable, ProtoContract(Name = @"CmdRspGetAward")]
  public class CmdRspGetAward : IExtensible
  {
    /// <summary>
    /// These are three independent nested results on tags 1 to 3. Any subset may be present, and
    /// each missing one reads as null.
    /// </summary>
    private DBItemInfo _item_info;
    private DBReward _reward_info;
    private SourceChangeInfo _source_change_info;
    
    [ProtoMember(1, IsRequired = false, Name = @"item_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public DBItemInfo item_info
    {
      get { return _item_info; }
      set { _item_info = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"reward_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public DBReward reward_info
    {
      get { return _reward_info; }
      set { _reward_info = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"source_change_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public SourceChangeInfo source_change_info
    {
      get { return _source_change_info; }
      set { _source_change_info = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }


  //任务界面请求
  [Serializable, ProtoContract(Name = @"CmdReqMission")]
  public class CmdReqMission : IExtensible
  {
    /// <summary>
    /// C# initialises _type to the enum's zero value; the DefaultValue attribute does not set it.
    /// The attribute only tells the serializer which value to skip, so a request whose type equals
    /// MissionKind.ALL_MISSION sends no tag-1 field. The receiver then keeps whatever its own
    /// freshly created object holds.
    /// </summary>
    private MissionKind _type;
    private int _inst_id;
    
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(MissionKind.ALL_MISSION)]
    public MissionKind type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    /// <summary>
    /// An inst_id of 0 is omitted like every other zero int in these classes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"inst_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int inst_id
    {
      get { return _inst_id; }
      set { _inst_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  //面板信息响应
  [Serializable, ProtoContract(Name = @"CmdRspMission")]
  public class CmdRspMission : IExtensible
  {
    /// <summary>
    /// The response puts mission_data on tag 1 and moves type and inst_id to tags 2 and 3, whereas
    /// CmdReqMission uses tags 1 and 2 for them. Tag numbers are scoped to each class, so each side
    /// must decode with the matching class.
    /// </summary>
    private DBMissionData _mission_data;
    private MissionKind _type;
    private int _inst_id;
    
    [ProtoMember(1, IsRequired = false, Name = @"mission_data", DataFormat = DataFormat.Default), DefaultValue(null)]
    public DBMissionData mission_data
    {
      get { return _mission_data; }
      set { _mission_data = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(MissionKind.ALL_MISSION)]
    public MissionKind type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"inst_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int inst_id
    {
      get { return _inst_id; }
      set { _inst_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  //任务开始请求
  [Serializable, ProtoContract(Name = @"CmdReqMissionBegin")]
  public class CmdReqMissionBegin : IExtensible
  {
    /// <summary>
    /// CmdReqMissionBegin has exactly the same members and tags as CmdReqMission, so their bytes
    /// are interchangeable. Only the class expected at the receiving end distinguishes them.
    /// </summary>
    private MissionKind _type;
    private int _inst_id;
    
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(MissionKind.ALL_MISSION)]
    public MissionKind type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"inst_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int inst_id
    {
      get { return _inst_id; }
      set { _inst_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  //任务开始完成
  [Serializable, ProtoContract(Name = @"CmdRspMissionBegin")]
  public class CmdRspMissionBegin : IExtensible
  {
    /// <summary>
    /// type and inst_id keep tags 1 and 2 as in CmdReqMissionBegin. They are followed by the nested
    /// progress_info and mission_data on tags 3 and 4, both null when absent.
    /// </summary>
    private MissionKind _type;
    private int _inst_id;
    private ProgressInfo _progress_info;
    private DBMissionData _mission_data;
    
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(MissionKind.ALL_MISSION)]
    public MissionKind type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"inst_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int inst_id
    {
      get { return _inst_id; }
      set { _inst_id = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"progress_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ProgressInfo progress_info
    {
      get { return _progress_info; }
      set { _progress_info = value; }
    }
    
    [ProtoMember(4, IsRequired = false, Name = @"mission_data", DataFormat = DataFormat.Default), DefaultValue(null)]
    public DBMissionData mission_data
    {
      get { return _mission_data; }
      set { _mission_data = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }


  //任务领取礼品请求
  [Serializable, ProtoContract(Name = @"CmdReqMissionGift")]
  public class CmdReqMissionGift : IExtensible
  {
    /// <summary>
    /// This extends the CmdReqMission layout with step on tag 3. A step of 0 is omitted, so the
    /// receiver cannot distinguish an explicit 0 from no step at all.
    /// </summary>
    private MissionKind _type;
    private int _inst_id;
    private int _step;
    
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(MissionKind.ALL_MISSION)]
    public MissionKind type
    {
      get { return _type; }
      set { _type = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"inst_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int inst_id
    {
      get { return _inst_id; }
      set { _inst_id = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"step", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
