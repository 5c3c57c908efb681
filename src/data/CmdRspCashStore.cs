/*
 * Response message that wraps one nested BankInfo on tag 1.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdRspCashStore
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspCashStore")]
  [System.Serializable]
  public class CmdRspCashStore : IExtensible
  {
    /// <summary>
    /// Null until set. A null bank_info is not written, and a reader leaves it null when tag 1 is
    /// absent, so callers check for null before reading its fields. CmdRspGetBankInfo carries the
    /// same type on tag 2 instead.
    /// </summary>
    private BankInfo _bank_info = default(BankInfo);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
