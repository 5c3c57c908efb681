/*
 * Request message carrying two integer ids and two strings under protobuf-net tags 1 to 4. Both
 * ends must agree on these tag numbers. Property names and declaration order do not affect the
 * encoding.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqBeSendUnionMail
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqBeSendUnionMail")]
  [System.Serializable]
  public class CmdReqBeSendUnionMail : IExtensible
  {
    private int _union_id = default(int);
    private int _from_user = default(int);
    
    /// <summary>
    /// Both strings start as empty rather than null and are marked DefaultValue(""), so an empty
    /// content or title is not written and reads back as empty.
    /// </summary>
    private string _content = string.Empty;
    private string _title = string.Empty;
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    /// <summary>
    /// A negative int in TwosComplement takes ten bytes on the wire. A value of 0 is skipped
    /// entirely because it matches the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int union_id
    {
      get { return _union_id; }
      set { _union_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int from_user
    {
      get { return _from_user; }
      set { _from_user = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
  }
    
  #endregion
  #endregion
}
