/*
 * Request message pairing an integer target_user on tag 1 with a nested Position message on tag 2.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqNuclearAttack
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqNuclearAttack")]
  [System.Serializable]
  public class CmdReqNuclearAttack : IExtensible
  {
    private int _target_user = default(int);
    /// <summary>
    /// pos starts null and is omitted when null. A reader that finds no tag 2 leaves it null, so
    /// code using this message must handle a missing position.
    /// </summary>
    private Position _pos = default(Position);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int target_user
    {
      get { return _target_user; }
      set { _target_user = value; }
    }
    /// <summary>
    /// Written as a length-prefixed embedded Position message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
  }
    
  #endregion
  #endregion
}
