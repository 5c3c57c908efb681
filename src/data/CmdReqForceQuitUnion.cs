/*
 * Single-field request message carrying union_id on tag 1 as a varint, plus an extension store for
 * tags it does not declare.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqForceQuitUnion
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqForceQuitUnion")]
  [System.Serializable]
  public class CmdReqForceQuitUnion : IExtensible
  {
    private int _union_id = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// A union_id of 0 is not written because it equals the DefaultValue, so an all-default message
    /// serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int union_id
    {
      get { return _union_id; }
      set { _union_id = value; }
    }
  }
    
  #endregion
  #endregion
}
