/*
 * Breaks down one user's share of a FightResult side: name and uin, a list of ArmyResult entries,
 * defence and kill counts, five plunder amounts and an attack flag. FightResult keeps a list of
 * these, so a side with several participants carries one entry per user. All scalars are optional
 * integers dropped from the output when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace data
{
    [Serializable, ProtoContract(Name=@"UserArmyResult")]
    public class UserArmyResult : IExtensible
    {
        private string _user_name = string.Empty;
        [ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        /// <summary>
        /// Readonly and setter-free, so it is never null; protobuf-net appends decoded ArmyResult
        /// entries to it, and an empty list adds nothing to the message.
        /// </summary>
        private readonly List<ArmyResult> _army_result = new List<ArmyResult>();
        [ProtoMember(2, Name=@"army_result", DataFormat = DataFormat.Default)]
        public List<ArmyResult> army_result
        {
            get { return _army_result; }
        }
    
        private int _destory_defence_num;
        [ProtoMember(3, IsRequired = false, Name=@"destory_defence_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int destory_defence_num
        {
            get { return _destory_defence_num; }
            set { _destory_defence_num = value; }
        }
        private int _kill_army_num;
        [ProtoMember(4, IsRequired = false, Name=@"kill_army_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int kill_army_num
        {
            get { return _kill_army_num; }
            set { _kill_army_num = value; }
        }
        /// <summary>
        /// The same five plunder fields as FightData but on tags 5 to 9 here; the code does not
        /// keep them equal to, or summed into, the FightData amounts.
        /// </summary>
        private int _rob_source1;
        [ProtoMember(5, IsRequired = false, Name=@"rob_source1", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source1
        {
            get { return _rob_source1; }
            set { _rob_source1 = value; }
        }
        private int _rob_source2;
        [ProtoMember(6, IsRequired = false, Name=@"rob_source2", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source2
        {
            get { return _rob_source2; }
            set { _rob_source2 = value; }
        }
        private int _rob_source3;
        [ProtoMember(7, IsRequired = false, Name=@"rob_source3", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source3
        {
            get { return _rob_source3; }
            set { _rob_source3 = value; }
        }
        private int _rob_source4;
        [ProtoMember(8, IsRequired = false, Name=@"rob_source4", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source4
        {
            get { return _rob_source4; }
            set { _rob_source4 = value; }
        }
        private int _rob_source5;
        [ProtoMember(9, IsRequired = false, Name=@"rob_source5", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source5
        {
            get { return _rob_source5; }
            set { _rob_source5 = value; }
        }
        /// <summary>
        /// uin is a 32-bit int written as a varint, so ids above int.MaxValue cannot be held and
        /// negative values cost ten bytes.
        /// </summary>
        private int _uin;
        [ProtoMember(10, IsRequired = false, Name=@"uin", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        /// <summary>
        /// Stored as an int rather than a bool; any non-zero value is kept as sent, and 0 is
        /// omitted from the output like the other defaults.
        /// </summary>
        private int _isAttack;
        [ProtoMember(11, IsRequired = false, Name=@"isAttack", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int isAttack
        {
            get { return _isAttack; }
            set { _isAttack = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
