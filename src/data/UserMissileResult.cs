/*
 * Per-user part of a MissileResult: name, a list of ArmyResult entries, a defence count and uin.
 * It shares tags 1 to 3 with UserArmyResult, but uin sits on tag 4 here and on tag 10 there, so a
 * message read as the other type would misplace uin.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace data
{
    [Serializable, ProtoContract(Name=@"UserMissileResult")]
    public class UserMissileResult : IExtensible
    {
        private string _user_name = string.Empty;
        [ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        /// <summary>
        /// The list is created once and filled in place on read; reading into an object that
        /// already holds entries appends to them.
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
        private int _uin;
        [ProtoMember(4, IsRequired = false, Name=@"uin", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
