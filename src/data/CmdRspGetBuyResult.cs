/*
 * Response message holding a nested DBPay on tag 1, two repeated AwardInfo lists on tags 2 and 3,
 * and two strings on tags 4 and 5.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  #endregion
  
  #region CmdRspGetBuyResult
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdRspGetBuyResult")]
  [System.Serializable]
  public class CmdRspGetBuyResult : IExtensible
  {
    private DBPay _pay = default(DBPay);
    /// <summary>
    /// The lists are readonly and created up front, so they are never null and have no setter.
    /// protobuf-net fills them by adding to the existing instance and writes each element as its
    /// own tag entry.
    /// </summary>
    private readonly List<AwardInfo> _award_list = new List<AwardInfo>();
    private readonly List<AwardInfo> _ext_award_list = new List<AwardInfo>();
    
    /// <summary>
    /// guid and orderserial start empty and are skipped on write while empty.
    /// </summary>
    private string _guid = string.Empty;
    private string _orderserial = string.Empty;
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public DBPay pay
    {
      get { return _pay; }
      set { _pay = value; }
    }
    
    /// <summary>
    /// There is no DefaultValue here. An empty list writes nothing, and merging into an instance
    /// that already holds items appends rather than replaces.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"award_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AwardInfo> award_list
    {
      get { return _award_list; }
    }
      
    [global::ProtoBuf.ProtoMember(3, Name=@"ext_award_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AwardInfo> ext_award_list
    {
      get { return _ext_award_list; }
    }
      
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"orderserial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string orderserial
    {
      get { return _orderserial; }
      set { _orderserial = value; }
    }
  }
    
  #endregion
  #endregion
}
