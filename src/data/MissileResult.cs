/*
 * Describes one side of a missile strike with much the same shape as FightResult, minus the hero
 * fields, hurt count and hero buffs, and with a single UserMissileResult instead of a list of
 * per-user results. Tag numbers are laid out differently from FightResult (total_die is 5 here, 6
 * there), so the two messages are not interchangeable on the wire even where field names match.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace data
{
    [Serializable, ProtoContract(Name=@"MissileResult")]
    public class MissileResult : IExtensible
    {
        /// <summary>
        /// Unlike FightResult.id, this field has no explicit initializer; the runtime still sets it
        /// to 0, which matches the DefaultValue.
        /// </summary>
        private int _id;
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Strings start as string.Empty to match DefaultValue(""), so an empty value is not
        /// written and an absent one reads back empty rather than null.
        /// </summary>
        private string _name = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A null pos is omitted on write; receivers get null when tag 3 is absent.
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
        private int _total_die;
        [ProtoMember(5, IsRequired = false, Name=@"total_die", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int total_die
        {
            get { return _total_die; }
            set { _total_die = value; }
        }
        private int _lose_score;
        [ProtoMember(6, IsRequired = false, Name=@"lose_score", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int lose_score
        {
            get { return _lose_score; }
            set { _lose_score = value; }
        }
        /// <summary>
        /// The only collection here; it has no setter, so protobuf-net fills the existing list and
        /// appends when reading into an object that already has entries.
        /// </summary>
        private readonly List<BuffResult> _research_buf = new List<BuffResult>();
        [ProtoMember(7, Name=@"research_buf", DataFormat = DataFormat.Default)]
        public List<BuffResult> research_buf
        {
            get { return _research_buf; }
        }
    
        /// <summary>
        /// One nested message rather than a repeated field, so only a single user's breakdown can
        /// be carried; a second tag-8 occurrence on the wire merges into the same instance.
        /// </summary>
        private UserMissileResult _user_result = null;
        [ProtoMember(8, IsRequired = false, Name=@"user_result", DataFormat = DataFormat.Default), DefaultValue(null)]
        public UserMissileResult user_result
        {
            get { return _user_result; }
            set { _user_result = value; }
        }
        /// <summary>
        /// Tags 9 to 15 carry the union, vip, city, hero name and picture data that FightResult
        /// holds on tags 14, 15, 16, 17, 19, 20 and 22, each optional and dropped when 0 or empty.
        /// </summary>
        private int _union_level;
        [ProtoMember(9, IsRequired = false, Name=@"union_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int union_level
        {
            get { return _union_level; }
            set { _union_level = value; }
        }
        private int _vip_flag;
        [ProtoMember(10, IsRequired = false, Name=@"vip_flag", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int vip_flag
        {
            get { return _vip_flag; }
            set { _vip_flag = value; }
        }
        private string _union_name = string.Empty;
        [ProtoMember(11, IsRequired = false, Name=@"union_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string union_name
        {
            get { return _union_name; }
            set { _union_name = value; }
        }
        private string _union_nick = string.Empty;
        [ProtoMember(12, IsRequired = false, Name=@"union_nick", DataFormat = DataFormat.Default), DefaultValue("")]
        public string union_nick
        {
            get { return _union_nick; }
            set { _union_nick = value; }
        }
        private string _city_name = string.Empty;
        [ProtoMember(13, IsRequired = false, Name=@"city_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string city_name
        {
            get { return _city_name; }
            set { _city_name = value; }
        }
        private string _hero_name = string.Empty;
        [ProtoMember(14, IsRequired = false, Name=@"hero_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string hero_name
        {
            get { return _hero_name; }
            set { _hero_name = value; }
        }
        private int _user_pic;
        [ProtoMember(15, IsRequired = false, Name=@"user_pic", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int user_pic
        {
            get { return _user_pic; }
            set { _user_pic = value; }
        }
        /// <summary>
        /// Keeps unread fields so a message decoded and re-encoded by this class loses none of a
        /// newer sender's extra tags.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
