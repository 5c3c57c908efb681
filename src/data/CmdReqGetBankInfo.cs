/*
 * Request message with one integer, bank_id, on tag 1. BankInfo and CmdReqCashStore use the same
 * tag and type for their bank_id.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqGetBankInfo
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqGetBankInfo")]
  [System.Serializable]
  public class CmdReqGetBankInfo : IExtensible
  {
    private int _bank_id = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// With bank_id 5 the message encodes to the two bytes 0x08 0x05, and with 0 it encodes to
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bank_id
    {
      get { return _bank_id; }
      set { _bank_id = value; }
    }
  }
    
  #endregion
  #endregion
}
