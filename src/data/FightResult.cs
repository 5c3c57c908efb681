/*
 * Describes one side of a battle: identity, position, army totals and losses, hero state, buff
 * lists, per-user army breakdowns and union and city labels. FightData holds two of these, and
 * each user_result entry nests a further list of ArmyResult. Scalar fields follow the optional,
 * default-omitted pattern, while the three collections are repeated fields whose lists always
 * exist. Strings start as empty rather than null, so reading one that was not sent yields an empty
 * string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace data
{
    [Serializable, ProtoContract(Name=@"FightResult")]
    public class FightResult : IExtensible
    {
        /// <summary>
        /// The explicit default(int) initializer gives the same 0 the runtime would assign,
        /// matching the DefaultValue so an unsent id reads back as 0.
        /// </summary>
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""): an empty name is skipped on write
        /// and a missing one stays empty on read.
        /// </summary>
        private string _name = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Null until set or received; a peer that omits tag 3 leaves it null, so callers must
        /// check it.
        /// </summary>
        private Position _pos = null;
        [ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _total_army;
        [ProtoMember(4, IsRequired = false, Name=@"total_army", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int total_army
        {
            get { return _total_army; }
            set { _total_army = value; }
        }
        private int _total_hurt;
        [ProtoMember(5, IsRequired = false, Name=@"total_hurt", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int total_hurt
        {
            get { return _total_hurt; }
            set { _total_hurt = value; }
        }
        private int _total_die;
        [ProtoMember(6, IsRequired = false, Name=@"total_die", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int total_die
        {
            get { return _total_die; }
            set { _total_die = value; }
        }
        private int _lose_score;
        [ProtoMember(7, IsRequired = false, Name=@"lose_score", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int lose_score
        {
            get { return _lose_score; }
            set { _lose_score = value; }
        }
        private int _hero_id;
        [ProtoMember(8, IsRequired = false, Name=@"hero_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }
        private int _hero_level;
        [ProtoMember(9, IsRequired = false, Name=@"hero_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hero_level
        {
            get { return _hero_level; }
            set { _hero_level = value; }
        }
        private int _hero_exp;
        [ProtoMember(10, IsRequired = false, Name=@"hero_exp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hero_exp
        {
            get { return _hero_exp; }
            set { _hero_exp = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net adds decoded entries to it;
        /// deserializing into an object that already holds entries appends rather than replaces,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<BuffResult> _hero_buff = new List<BuffResult>();
        [ProtoMember(11, Name=@"hero_buff", DataFormat = DataFormat.Default)]
        public List<BuffResult> hero_buff
        {
            get { return _hero_buff; }
        }
    
        /// <summary>
        /// Differs from hero_buff only by tag 12; both hold BuffResult items, and entries are
        /// written and read in list order.
        /// </summary>
        private readonly List<BuffResult> _research_buf = new List<BuffResult>();
        [ProtoMember(12, Name=@"research_buf", DataFormat = DataFormat.Default)]
        public List<BuffResult> research_buf
        {
            get { return _research_buf; }
        }
    
        /// <summary>
        /// Each UserArmyResult groups one user's armies, so the army figures of a side can be
        /// spread across several users; this class does not sum them into total_army or total_die.
        /// </summary>
        private readonly List<UserArmyResult> _user_result = new List<UserArmyResult>();
        [ProtoMember(13, Name=@"user_result", DataFormat = DataFormat.Default)]
        public List<UserArmyResult> user_result
        {
            get { return _user_result; }
        }
    
        /// <summary>
        /// Tags 14 to 22 follow the collections; a new field needs an unused tag number, and a peer
        /// that lacks it keeps the unknown field in its extension object instead of failing.
        /// </summary>
        private int _union_level;
        [ProtoMember(14, IsRequired = false, Name=@"union_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int union_level
        {
            get { return _union_level; }
            set { _union_level = value; }
        }
        private int _vip_flag;
        [ProtoMember(15, IsRequired = false, Name=@"vip_flag", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int vip_flag
        {
            get { return _vip_flag; }
            set { _vip_flag = value; }
        }
        private string _union_name = string.Empty;
        [ProtoMember(16, IsRequired = false, Name=@"union_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string union_name
        {
            get { return _union_name; }
            set { _union_name = value; }
        }
        private string _union_nick = string.Empty;
        [ProtoMember(17, IsRequired = false, Name=@"union_nick", DataFormat = DataFormat.Default), DefaultValue("")]
        public string union_nick
        {
            get { return _union_nick; }
            set { _union_nick = value; }
        }
        /// <summary>
        /// hero_now_level travels on its own tag, separate from hero_level on tag 9, so both values
        /// are sent and neither is derived from the other here.
        /// </summary>
        private int _hero_now_level;
        [ProtoMember(18, IsRequired = false, Name=@"hero_now_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hero_now_level
        {
            get { return _hero_now_level; }
            set { _hero_now_level = value; }
        }
        private string _city_name = string.Empty;
        [ProtoMember(19, IsRequired = false, Name=@"city_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string city_name
        {
            get { return _city_name; }
            set { _city_name = value; }
        }
        private string _hero_name = string.Empty;
        [ProtoMember(20, IsRequired = false, Name=@"hero_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string hero_name
        {
            get { return _hero_name; }
            set { _hero_name = value; }
        }
        private int _hero_capture;
        [ProtoMember(21, IsRequired = false, Name=@"hero_capture", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hero_capture
        {
            get { return _hero_capture; }
            set { _hero_capture = value; }
        }
        private int _user_pic;
        [ProtoMember(22, IsRequired = false, Name=@"user_pic", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int user_pic
        {
            get { return _user_pic; }
            set { _user_pic = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare; GetExtensionObject creates it
        /// lazily only when asked with createIfMissing true, so a message with no unknown fields
        /// keeps it null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
