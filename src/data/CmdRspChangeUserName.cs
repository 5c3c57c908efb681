/*
 * Response message holding a string name on tag 1 and three integers, item_id, item_num and cash,
 * on tags 2 to 4. Tags 2 to 4 match CmdRspChangeUserPic, but there tag 1 is an int pic rather than
 * a string. The two messages are therefore not interchangeable on the wire.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdRspChangeUserName
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspChangeUserName")]
  [System.Serializable]
  public class CmdRspChangeUserName : IExtensible
  {
    private int _item_id = default(int);
    private int _item_num = default(int);
    private int _cash = default(int);
    
    /// <summary>
    /// Initialized to empty rather than null, so reading name on a fresh instance gives an empty
    /// string.
    /// </summary>
    private string _name = string.Empty;
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Each int is written as a varint, and 0 is skipped.
    /// </summary>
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
