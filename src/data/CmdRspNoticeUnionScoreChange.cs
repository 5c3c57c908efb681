/*
 * Message with two integers, union_id on tag 1 and union_score on tag 2. CmdReqUnionAddScore
 * places union_id and add_score on the same tags.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdRspNoticeUnionScoreChange
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspNoticeUnionScoreChange")]
  [System.Serializable]
  public class CmdRspNoticeUnionScoreChange : IExtensible
  {
    private int _union_id = default(int);
    private int _union_score = default(int);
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
    /// A union_score of 0 is not written because it equals the DefaultValue, and a reader gets 0
    /// back for the missing tag. A score of 0 and an absent score therefore look alike.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int union_score
    {
      get { return _union_score; }
      set { _union_score = value; }
    }
  }
    
  #endregion
  #endregion
}
