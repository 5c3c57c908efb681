/*
 * Response message of four integers: pic, item_id, item_num and cash on tags 1 to 4. pic and
 * item_id sit on the same tags as in CmdReqChangeUserPic. Bytes from that request therefore parse
 * into this type with those two values set and item_num and cash left at 0.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdRspChangeUserPic
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspChangeUserPic")]
  [System.Serializable]
  public class CmdRspChangeUserPic : IExtensible
  {
    /// <summary>
    /// All four fields default to 0 and are not written at that value, so the encoded size grows
    /// only with the nonzero fields. For example, pic 3 alone encodes as 0x08 0x03.
    /// </summary>
    private int _pic = default(int);
    private int _item_id = default(int);
    private int _item_num = default(int);
    private int _cash = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pic
    {
      get { return _pic; }
      set { _pic = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
  }
    
  #endregion
  #endregion
}
