/*
 * Response message wrapping a single nested PayInfo on tag 1.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdRspCreatTradeSeq
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspCreatTradeSeq")]
  [System.Serializable]
  public class CmdRspCreatTradeSeq : IExtensible
  {
    /// <summary>
    /// pay_info stays null unless it is set or read from the wire. When it is null nothing is
    /// written, so an unset response serializes to zero bytes, and callers check for null before
    /// use.
    /// </summary>
    private PayInfo _pay_info = default(PayInfo);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pay_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public PayInfo pay_info
    {
      get { return _pay_info; }
      set { _pay_info = value; }
    }
  }
    
  #endregion
  #endregion
}
