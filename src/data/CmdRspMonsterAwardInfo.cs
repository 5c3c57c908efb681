/*
 * Response message whose only field is a repeated AwardInfo list on tag 1.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  #endregion
  
  #region CmdRspMonsterAwardInfo
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspMonsterAwardInfo")]
  [global::System.Serializable]
  public class CmdRspMonsterAwardInfo : IExtensible
  {
    /// <summary>
    /// The list is created once and never reassigned, so award_Info is never null. Items are added
    /// to it during reading, and an empty list produces no bytes.
    /// </summary>
    private readonly List<AwardInfo> _award_Info = new List<AwardInfo>();
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing){ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    [global::ProtoBuf.ProtoMember(1, Name=@"award_Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AwardInfo> award_Info
    {
      get { return _award_Info; }
    }
  }
    
  #endregion
  #endregion
}
