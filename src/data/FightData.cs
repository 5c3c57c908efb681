/*
 * Top level of a battle report: an outcome flag, a position, five plunder counts, the attack and
 * defence FightResult, and four defence-building counters. Serializing it walks down through
 * FightResult into its buff and per-user lists, so one call carries the whole nested report. Every
 * field is optional; zeros and nulls are dropped from the output and come back as zeros and nulls,
 * so readers must null-check the Position and FightResult members before use.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
    [Serializable, ProtoContract(Name=@"FightData")]
    public class FightData : IExtensible
    {
        private int _win_flag;
        [ProtoMember(1, IsRequired = false, Name=@"win_flag", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int win_flag
        {
            get { return _win_flag; }
            set { _win_flag = value; }
        }
        /// <summary>
        /// Starts null, and a null member is written as absent; when a message carries it,
        /// protobuf-net builds a Position, and when reading into an object that already has one, it
        /// merges the incoming fields into that instance.
        /// </summary>
        private Position _fight_pos = null;
        [ProtoMember(2, IsRequired = false, Name=@"fight_pos", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Position fight_pos
        {
            get { return _fight_pos; }
            set { _fight_pos = value; }
        }
        /// <summary>
        /// The five rob_source fields sit on tags 3 to 7 as separate scalars rather than a repeated
        /// field, so each amount is read by its own property and a sixth would need a new tag.
        /// </summary>
        private int _rob_source1;
        [ProtoMember(3, IsRequired = false, Name=@"rob_source1", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source1
        {
            get { return _rob_source1; }
            set { _rob_source1 = value; }
        }
        private int _rob_source2;
        [ProtoMember(4, IsRequired = false, Name=@"rob_source2", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source2
        {
            get { return _rob_source2; }
            set { _rob_source2 = value; }
        }
        private int _rob_source3;
        [ProtoMember(5, IsRequired = false, Name=@"rob_source3", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source3
        {
            get { return _rob_source3; }
            set { _rob_source3 = value; }
        }
        private int _rob_source4;
        [ProtoMember(6, IsRequired = false, Name=@"rob_source4", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source4
        {
            get { return _rob_source4; }
            set { _rob_source4 = value; }
        }
        private int _rob_source5;
        [ProtoMember(7, IsRequired = false, Name=@"rob_source5", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rob_source5
        {
            get { return _rob_source5; }
            set { _rob_source5 = value; }
        }
        /// <summary>
        /// Attack and defence results share the FightResult type but occupy tags 8 and 9; swapping
        /// the tags would swap the two sides for any peer using the other numbering.
        /// </summary>
        private FightResult _attack_result = null;
        [ProtoMember(8, IsRequired = false, Name=@"attack_result", DataFormat = DataFormat.Default), DefaultValue(null)]
        public FightResult attack_result
        {
            get { return _attack_result; }
            set { _attack_result = value; }
        }
        private FightResult _defence_result = null;
        [ProtoMember(9, IsRequired = false, Name=@"defence_result", DataFormat = DataFormat.Default), DefaultValue(null)]
        public FightResult defence_result
        {
            get { return _defence_result; }
            set { _defence_result = value; }
        }
        /// <summary>
        /// Tags 10 to 13 are four independent integers; the class does not check that lose and left
        /// add up to num, so any such relation rests with whoever fills them.
        /// </summary>
        private int _defence_building_num;
        [ProtoMember(10, IsRequired = false, Name=@"defence_building_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int defence_building_num
        {
            get { return _defence_building_num; }
            set { _defence_building_num = value; }
        }
        private int _defence_building_lose;
        [ProtoMember(11, IsRequired = false, Name=@"defence_building_lose", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int defence_building_lose
        {
            get { return _defence_building_lose; }
            set { _defence_building_lose = value; }
        }
        private int _defence_building_left;
        [ProtoMember(12, IsRequired = false, Name=@"defence_building_left", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int defence_building_left
        {
            get { return _defence_building_left; }
            set { _defence_building_left = value; }
        }
        private int _defence_building_recover;
        [ProtoMember(13, IsRequired = false, Name=@"defence_building_recover", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int defence_building_recover
        {
            get { return _defence_building_recover; }
            set { _defence_building_recover = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
