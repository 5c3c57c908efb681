/*
 * Two-field request message whose bank_id and capital map to tags 1 and 2. CmdRspCashStore carries
 * a whole BankInfo, which has fields of the same names.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqCashStore
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqCashStore")]
  [System.Serializable]
  public class CmdReqCashStore : IExtensible
  {
    private int _bank_id = default(int);
    private int _capital = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// Encoded as a varint, so bank_id 1 becomes the key byte 0x08 followed by 0x01, while bank_id
    /// 0 is omitted altogether.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bank_id
    {
      get { return _bank_id; }
      set { _bank_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"capital", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int capital
    {
      get { return _capital; }
      set { _capital = value; }
    }
  }
    
  #endregion
  #endregion
}
