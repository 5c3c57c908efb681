/*
 * Request message with integer product_id and pay_type on tags 1 and 2. CmdRspCreatTradeSeq has
 * different contents: a single nested PayInfo.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqCreatTradeSeq
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqCreatTradeSeq")]
  [System.Serializable]
  public class CmdReqCreatTradeSeq : IExtensible
  {
    /// <summary>
    /// Both fields default to 0, which protobuf-net leaves off the wire. A reader therefore sees 0
    /// for an explicit 0 and for a missing field alike.
    /// </summary>
    private int _product_id = default(int);
    private int _pay_type = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int product_id
    {
      get { return _product_id; }
      set { _product_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pay_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pay_type
    {
      get { return _pay_type; }
      set { _pay_type = value; }
    }
  }
    
  #endregion
  #endregion
}
