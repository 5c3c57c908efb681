/*
 * Request message carrying a string name on tag 1 and an integer item_id on tag 2. The fields are
 * declared in the other order, but protobuf-net writes members by tag number, so declaration order
 * has no effect on the encoding.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqChangeUserName
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqChangeUserName")]
  [System.Serializable]
  public class CmdReqChangeUserName : IExtensible
  {
    private int _item_id = default(int);
    
    private string _name = string.Empty;
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// Strings are written as length-prefixed UTF-8. The empty default is not written.
    /// </summary>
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
  }
    
  #endregion
  #endregion
}
