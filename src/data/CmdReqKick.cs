/*
 * One-field request message whose integer revert travels on tag 1.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqKick
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqKick")]
  [System.Serializable]
  public class CmdReqKick : IExtensible
  {
    private int _revert = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// A nonzero revert is written as a varint, and a negative value takes ten bytes. Zero matches
    /// the DefaultValue and is dropped, so a receiver reads 0 from an empty payload.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int revert
    {
      get { return _revert; }
      set { _revert = value; }
    }
  }
    
  #endregion
  #endregion
}
