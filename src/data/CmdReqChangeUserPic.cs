/*
 * Two-integer request message with pic on tag 1 and item_id on tag 2. CmdRspChangeUserPic has the
 * same fields on the same tags, alongside item_num and cash.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqChangeUserPic
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqChangeUserPic")]
  [System.Serializable]
  public class CmdReqChangeUserPic : IExtensible
  {
    private int _pic = default(int);
    private int _item_id = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// Values 1 to 127 fit in one byte after the key, and 0 is skipped because of DefaultValue. Any
    /// negative value costs ten bytes in TwosComplement.
    /// </summary>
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
  }
    
  #endregion
  #endregion
}
