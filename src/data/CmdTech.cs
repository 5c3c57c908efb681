/*
 * Declares protobuf-net contracts for the Reseach exchange. CmdReqReseach sends an id with cash,
 * use_time and step, and CmdRspReseach returns that id with progress, source, hero and cash
 * results. The CmdReqReseachInfo/CmdRspReseachInfo pair fetches a ReseachInfo along with hero and
 * source changes. The classes are pure data: each property forwards to its backing field, wire
 * position comes only from the ProtoMember tag, and IExtensible keeps unknown tags for
 * round-tripping.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
  [Serializable, ProtoContract(Name = @"CmdReqReseach")]
  public class CmdReqReseach : IExtensible
  {
    /// <summary>
    /// All four ints are plain varints on tags 1 to 4, and any one left at 0 is omitted. For
    /// example, a request with id 7 and everything else 0 carries only the tag-1 field.
    /// </summary>
    private int _id;
    private int _cash;
    private int _use_time;
    private int _step;
    
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"cash", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"use_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int use_time
    {
      get { return _use_time; }
      set { _use_time = value; }
    }
    [ProtoMember(4, IsRequired = false, Name = @"step", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }

    /// <summary>
    /// Unknown tags end up here and are re-emitted on serialization. The store is created only when
    /// GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [Serializable, ProtoContract(Name = @"CmdRspReseach")]
  public class CmdRspReseach : IExtensible
  {
    /// <summary>
    /// The reply reuses tag 1 for id as the request does. Its tag 2, however, is a nested
    /// ProgressInfo where the request has an int cash, so the bytes of one class do not decode
    /// meaningfully as the other.
    /// </summary>
    private int _id;
    private ProgressInfo _progress_info;
    private SourceChangeInfo _source_change_info;
    /// <summary>
    /// In the reply, cash sits on tag 4 rather than the request's tag 2, and it is still omitted
    /// when it is 0.
    /// </summary>
    private int _cash;
    private HeroChangeInfo _hero_change_info;
    
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"progress_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ProgressInfo progress_info
    {
      get { return _progress_info; }
      set { _progress_info = value; }
    }
    
    [ProtoMember(3, IsRequired = false, Name = @"source_change_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public SourceChangeInfo source_change_info
    {
      get { return _source_change_info; }
      set { _source_change_info = value; }
    }
    
    [ProtoMember(4, IsRequired = false, Name = @"cash", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    
    [ProtoMember(5, IsRequired = false, Name = @"hero_change_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }



  [Serializable, ProtoContract(Name = @"CmdReqReseachInfo")]
  public class CmdReqReseachInfo : IExtensible
  {
    /// <summary>
    /// revert is the only member, so a request with revert 0 is an empty message on the wire.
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

  [Serializable, ProtoContract(Name = @"CmdRspReseachInfo")]
  public class CmdRspReseachInfo : IExtensible
  {
    /// <summary>
    /// All three members are nested and optional, so each can be null after reading.
    /// hero_change_info sits on tag 2 here but on tag 5 in CmdRspReseach. Tags are scoped to each
    /// class, so that difference is harmless as long as each side decodes with the matching class.
    /// </summary>
    private ReseachInfo _reseach_info;
    private HeroChangeInfo _hero_change_info;
    private SourceChangeInfo _source_change_info;
    
    [ProtoMember(1, IsRequired = false, Name = @"reseach_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ReseachInfo reseach_info
    {
      get { return _reseach_info; }
      set { _reseach_info = value; }
    }
    
    [ProtoMember(2, IsRequired = false, Name = @"hero_change_info", DataFormat = DataFormat.Default), DefaultValue(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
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


}
