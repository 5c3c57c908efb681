/*
 * Response message carrying one nested BankInfo, placed on tag 2 rather than tag 1.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdRspGetBankInfo
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspGetBankInfo")]
  [System.Serializable]
  public class CmdRspGetBankInfo : IExtensible
  {
    private BankInfo _bank_info = default(BankInfo);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// Peers must use tag 2 for bank_info. Bytes that put BankInfo on tag 1 would leave bank_info
    /// null and keep tag 1 in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public BankInfo bank_info
    {
      get { return _bank_info; }
      set { _bank_info = value; }
    }
  }
    
  #endregion
  #endregion
}
