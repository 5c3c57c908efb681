/*
 * Protocol-buffer message of five numeric fields, mapped to tags 1 to 5 by protobuf-net attributes
 * and nested inside the CmdRspCashStore and CmdRspGetBankInfo messages. Each property reads and
 * writes its backing field directly, so the class only carries data and does no checks.
 */
namespace data {
  #region Usings
  using ProtoBuf;
  using System;
  using System.ComponentModel;
  #endregion
  
  #region BankInfo
  #region Message
  [global::ProtoBuf.ProtoContract(Name = @"BankInfo")]
  [System.Serializable]
  public class BankInfo : IExtensible
  {
    private int _bank_id = default(int);
    /// <summary>
    /// start_time and end_time are unsigned, and TwosComplement on a uint is a plain varint: 127
    /// takes one byte and uint.MaxValue takes five.
    /// </summary>
    private uint _start_time = default(uint);
    private uint _end_time = default(uint);
    private int _capital = default(int);
    private int _cash = default(int);
    #region IExtensible
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they survive a
    /// read-then-write round trip. GetExtensionObject creates the store lazily, and only when
    /// createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bank_id
    {
      get { return _bank_id; }
      set { _bank_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"capital", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int capital
    {
      get { return _capital; }
      set { _capital = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
