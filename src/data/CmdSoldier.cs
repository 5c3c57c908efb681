/*
 * Declares protobuf-net message contracts for army, repair, dismissal and hospital exchanges,
 * arranged as CmdReq…/CmdRsp… pairs. None of the classes holds logic. Each property is a plain
 * pass-through to a private backing field, and the ProtoMember tag, not the property name or
 * declaration order, decides where a value sits on the wire. Every class implements IExtensible,
 * so fields whose tags it does not declare are kept in extensionObject while deserializing and
 * written back on reserialization instead of being dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
  [Serializable, ProtoContract(Name = @"CmdRspSoldierDismiss")]
  public class CmdRspSoldierDismiss : IExtensible
  {
    /// <summary>
    /// army_desc and upkeep are independent optional fields. A null army_desc is simply not
    /// written, so code reading a decoded message must expect it to be null.
    /// </summary>
    private ArmyDesc _army_desc;
    private ulong _upkeep;
    
    [ProtoMember(1, IsRequired = false, Name = @"army_desc", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ArmyDesc army_desc
    {
      get { return _army_desc; }
      set { _army_desc = value; }
    }
    
    /// <summary>
    /// upkeep is unsigned and TwosComplement writes it as a plain varint. A value equal to the
    /// DefaultValue of 0 is left off the wire entirely, so a reader cannot tell an explicit 0 from
    /// an absent field.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"upkeep", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
    public ulong upkeep
    {
      get { return _upkeep; }
      set { _upkeep = value; }
    }

    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare. It stays null until
    /// the serializer or a caller asks for it with createIfMissing set.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject creates the store lazily through the ref argument. Passing
    /// false therefore allocates nothing for messages that carry no unknown fields. Every class
    /// below repeats this same pattern.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name = @"CmdReqArmy")]
  public class CmdReqArmy : IExtensible
  {
    /// <summary>
    /// revert is an int sent as a plain varint rather than zigzag, so a negative value costs ten
    /// bytes on the wire, while 0 is not written at all.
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

  [Serializable, ProtoContract(Name = @"CmdRspArmy")]
  public class CmdRspArmy : IExtensible
  {
    /// <summary>
    /// Unlike CmdRspSoldierDismiss, the army here is a DBArmyDesc rather than an ArmyDesc. upkeep
    /// keeps the same tag 2 and unsigned varint encoding.
    /// </summary>
    private DBArmyDesc _army_info;
    private ulong _upkeep;
    
    [ProtoMember(1, IsRequired = false, Name = @"army_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public DBArmyDesc army_info
    {
      get { return _army_info; }
      set { _army_info = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"upkeep", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
    public ulong upkeep
    {
      get { return _upkeep; }
      set { _upkeep = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name = @"CmdReqRepair")]
  public class CmdReqRepair : IExtensible
  {
    /// <summary>
    /// This is a repeated field. The list is created with the object and has no setter, so callers
    /// fill it with Add and the deserializer appends decoded entries into this same instance. An
    /// empty list emits nothing.
    /// </summary>
    private readonly List<ArmyDesc> _army_desc = new List<ArmyDesc>();
    /// <summary>
    /// source1 through source5 are five separate ints on tags 2 to 6. Each is omitted on its own
    /// when it is 0, so only the nonzero ones cost bytes.
    /// </summary>
    private int _source1;
    private int _source2;
    private int _source3;
    private int _source4;
    private int _source5;
    /// <summary>
    /// cash, use_time and step follow on tags 7 to 9 under the same zero-is-omitted rule. Changing
    /// any tag number would break decoding against a peer that uses these numbers.
    /// </summary>
    private int _cash;
    private int _use_time;
    private int _step;
    
    /// <summary>
    /// Each list element is written as its own tag-1 entry in list order, so the order of the
    /// armies survives a round trip.
    /// </summary>
    [ProtoMember(1, Name = @"army_desc", DataFormat = DataFormat.Default)]
    public List<ArmyDesc> army_desc
    {
        get { return _army_desc; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"source1", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int source1
    {
      get { return _source1; }
      set { _source1 = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"source2", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int source2
    {
      get { return _source2; }
      set { _source2 = value; }
    }
    
    [ProtoMember(4, IsRequired = false, Name = @"source3", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int source3
    {
      get { return _source3; }
      set { _source3 = value; }
    }
    
    [ProtoMember(5, IsRequired = false, Name = @"source4", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int source4
    {
      get { return _source4; }
      set { _source4 = value; }
    }
    
    [ProtoMember(6, IsRequired = false, Name = @"source5", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int source5
    {
      get { return _source5; }
      set { _source5 = value; }
    }
    
    [ProtoMember(7, IsRequired = false, Name = @"cash", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    
    [ProtoMember(8, IsRequired = false, Name = @"use_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int use_time
    {
      get { return _use_time; }
      set { _use_time = value; }
    }
    
    [ProtoMember(9, IsRequired = false, Name = @"step", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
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

  [Serializable, ProtoContract(Name = @"CmdRspRepair")]
  public class CmdRspRepair : IExtensible
  {
    /// <summary>
    /// This class mixes nested values (hospital, progress_info, source_change_info), which read as
    /// null when absent, with scalars (cash, upkeep, repair_flag), which read as 0 when absent.
    /// </summary>
    private HospitalInfo _hospital;
    private int _cash;
    private ProgressInfo _progress_info;
    private SourceChangeInfo _source_change_info;
    private ulong _upkeep;
    private int _repair_flag;
    
    [ProtoMember(1, IsRequired = false, Name = @"hospital", DataFormat = DataFormat.Default), DefaultValue(null)]
    public HospitalInfo hospital
    {
      get { return _hospital; }
      set { _hospital = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"cash", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"progress_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ProgressInfo progress_info
    {
      get { return _progress_info; }
      set { _progress_info = value; }
    }
    
    [ProtoMember(4, IsRequired = false, Name = @"source_change_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public SourceChangeInfo source_change_info
    {
      get { return _source_change_info; }
      set { _source_change_info = value; }
    }
    
    [ProtoMember(5, IsRequired = false, Name = @"upkeep", DataFormat = DataFormat.TwosComplement), DefaultValue(default(ulong))]
    public ulong upkeep
    {
      get { return _upkeep; }
      set { _upkeep = value; }
    }

    [ProtoMember(6, IsRequired = false, Name = @"repair_flag", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int repair_flag
    {
      get { return _repair_flag; }
      set { _repair_flag = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name = @"CmdReqHurtDismiss")]
  public class CmdReqHurtDismiss : IExtensible
  {
    /// <summary>
    /// CmdReqHurtDismiss and CmdRspHurtDismiss have the same single ArmyDesc member on tag 1, so
    /// their bytes are identical. A message decodes as either type without error, and the receiving
    /// code must know which one it expects.
    /// </summary>
    private ArmyDesc _army_desc;
    
    [ProtoMember(1, IsRequired = false, Name = @"army_desc", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ArmyDesc army_desc
    {
      get { return _army_desc; }
      set { _army_desc = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name = @"CmdRspHurtDismiss")]
  public class CmdRspHurtDismiss : IExtensible
  {
    private ArmyDesc _army_desc;
    
    [ProtoMember(1, IsRequired = false, Name = @"army_desc", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ArmyDesc army_desc
    {
      get { return _army_desc; }
      set { _army_desc = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  //医院
  [Serializable, ProtoContract(Name = @"CmdReqHipital")]
  public class CmdReqHipital : IExtensible
  {
    /// <summary>
    /// Like CmdReqArmy, this message carries only revert on tag 1. With revert at 0 it serializes
    /// to zero bytes.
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

  [Serializable, ProtoContract(Name = @"CmdRspHipital")]
  public class CmdRspHipital : IExtensible
  {
    /// <summary>
    /// hospital is the same HospitalInfo type that CmdRspRepair carries on its tag 1, and it is
    /// null when the sender leaves it out.
    /// </summary>
    private HospitalInfo _hospital;
    
    [ProtoMember(1, IsRequired = false, Name = @"hospital", DataFormat = DataFormat.Default), DefaultValue(null)]
    public HospitalInfo hospital
    {
      get { return _hospital; }
      set { _hospital = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
