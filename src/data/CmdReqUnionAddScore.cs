/*
 * Request message with two integers, union_id on tag 1 and add_score on tag 2.
 * CmdRspNoticeUnionScoreChange places union_id and union_score on the same tags.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqUnionAddScore
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqUnionAddScore")]
  [System.Serializable]
  public class CmdReqUnionAddScore : IExtensible
  {
    private int _union_id = default(int);
    private int _add_score = default(int);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int union_id
    {
      get { return _union_id; }
      set { _union_id = value; }
    }
    /// <summary>
    /// add_score is signed and uses TwosComplement rather than ZigZag, so a negative amount such as
    /// -10 is sent as a ten-byte varint instead of one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int add_score
    {
      get { return _add_score; }
      set { _add_score = value; }
    }
  }
    
  #endregion
  #endregion
}
