/*
 * Defines a protobuf-net message of two varint-encoded ints, field 1 k and field 2 areaid, which
 * CmdReqMapInfo in this program carries as a list.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
  [Serializable, ProtoContract(Name = @"AreaPosition")]
  public class AreaPosition : IExtensible
  {
    private int _k;
    private int _areaid;
    private IExtension extensionObject;
    
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(1, IsRequired = false, Name=@"k", DataFormat = DataFormat.TwosComplement)]
    public int k
    {
      get {return _k; }
      set {_k = value;}
    }
    [DefaultValue(default(global::System.Int32))]
    [ProtoMember(2, IsRequired = false, Name=@"areaid", DataFormat = DataFormat.TwosComplement)]
    public int areaid
    {
      get {return _areaid; }
      set {_areaid = value;}
    }
    /// <summary>
    /// Keeps fields this class doesn't declare, so they survive a decode and re-encode; the holder
    /// is created only when protobuf-net asks with createIfMissing true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
