/*
 * Request message with two integer ids on tags 1 and 2, followed by nested UserArmyResult,
 * Position and FightData messages on tags 3 to 5. Its tags match the first five of
 * CmdReqCenterDefenceArmyBack, which adds report on tag 6. Reading those bytes as this type keeps
 * tag 6 in the extension object. The properties only get and set their backing fields.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region CmdReqUnionAttackArmyBack
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"CmdReqUnionAttackArmyBack")]
  [System.Serializable]
  public class CmdReqUnionAttackArmyBack : IExtensible
  {
    /// <summary>
    /// The integer ids default to 0 and are left off the wire at that value.
    /// </summary>
    private int _army_user = default(int);
    private int _army_inst_id = default(int);
    /// <summary>
    /// The three message-typed fields start null and are written only when set, each as a
    /// length-delimited sub-message.
    /// </summary>
    private UserArmyResult _user_army_result = default(UserArmyResult);
    private Position _pos = default(Position);
    private FightData _fight_data = default(FightData);
    #region IExtensible
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"army_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int army_user
    {
      get { return _army_user; }
      set { _army_user = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int army_inst_id
    {
      get { return _army_inst_id; }
      set { _army_inst_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_army_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public UserArmyResult user_army_result
    {
      get { return _user_army_result; }
      set { _user_army_result = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public FightData fight_data
    {
      get { return _fight_data; }
      set { _fight_data = value; }
    }
  }
    
  #endregion
  #endregion
}
