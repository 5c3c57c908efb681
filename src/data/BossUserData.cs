/*
 * Carries one user's boss-related state as a protobuf-net message. It has scalar fields for
 * position, status and its end time, union, union_got_time, hero id and hero name, plus five
 * repeated lists and a separate main_army. Tags 1 to 6 match CenterData's, but from tag 7 on the
 * two types assign different fields, so bytes of one cannot be read as the other. Scalars equal to
 * their DefaultValue are left off the wire, so a reader cannot tell an explicit zero or empty
 * value from an absent one.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="BossUserData")]
    public class BossUserData : IExtensible
    {
        private Position _position;
        private int _status;
        private uint _status_end_time;
        private int _union_id;
        /// <summary>
        /// The lists are readonly and exposed without setters, so protobuf-net fills them by adding
        /// to the existing instance. Callers change contents through the returned list, and the
        /// property is never null.
        /// </summary>
        private readonly List<ArmyInfo> _army_list = new List<ArmyInfo>();
        private readonly List<DBPrisonInfo> _prison_info = new List<DBPrisonInfo>();
        private readonly List<TitleInfo> _user_title_list = new List<TitleInfo>();
        private readonly List<TitleInfo> _country_title_list = new List<TitleInfo>();
        /// <summary>
        /// Holds BossSorceInfo entries, each written as its own length-prefixed element under tag
        /// 9, in list order.
        /// </summary>
        private readonly List<BossSorceInfo> _socre_info = new List<BossSorceInfo>();
        private uint _union_got_time;
        private global::data.ArmyInfo _main_army;
        private int _hero_id;
        /// <summary>
        /// Starts as an empty string, so a message without tag 13 reads back as "" rather than
        /// null; DefaultValue("") also keeps an empty name off the wire.
        /// </summary>
        private string _hero_name = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this to reach storage for unknown fields; the storage is only created
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Null is the default and writes nothing, so a message without tag 1 leaves position null,
        /// and readers must check before use.
        /// </summary>
        [DefaultValue((string) null), global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="position", DataFormat=DataFormat.Default)]
        public Position position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// An unsigned varint, so it never exceeds five bytes; 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="status_end_time", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint status_end_time
        {
            get
            {
                return this._status_end_time;
            }
            set
            {
                this._status_end_time = value;
            }
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="union_id", DataFormat=DataFormat.TwosComplement)]
        public int union_id
        {
            get
            {
                return this._union_id;
            }
            set
            {
                this._union_id = value;
            }
        }

        /// <summary>
        /// An empty list writes no bytes. Deserializing into an instance that already holds entries
        /// appends to them, because the list is added to, not cleared.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name="army_list", DataFormat=DataFormat.Default)]
        public List<ArmyInfo> army_list
        {
            get
            {
                return this._army_list;
            }
        }

        [global::ProtoBuf.ProtoMember(6, Name="prison_info", DataFormat=DataFormat.Default)]
        public List<DBPrisonInfo> prison_info
        {
            get
            {
                return this._prison_info;
            }
        }

        [global::ProtoBuf.ProtoMember(7, Name="user_title_list", DataFormat=DataFormat.Default)]
        public List<TitleInfo> user_title_list
        {
            get
            {
                return this._user_title_list;
            }
        }

        [global::ProtoBuf.ProtoMember(8, Name="country_title_list", DataFormat=DataFormat.Default)]
        public List<TitleInfo> country_title_list
        {
            get
            {
                return this._country_title_list;
            }
        }

        [global::ProtoBuf.ProtoMember(9, Name="socre_info", DataFormat=DataFormat.Default)]
        public List<BossSorceInfo> socre_info
        {
            get
            {
                return this._socre_info;
            }
        }

        /// <summary>
        /// Tag 10 here has no counterpart in CenterData, whose tag 10 is hero_name; a uint written
        /// here would not read as a string there.
        /// </summary>
        [DefaultValue((long) 0L), global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="union_got_time", DataFormat=DataFormat.TwosComplement)]
        public uint union_got_time
        {
            get
            {
                return this._union_got_time;
            }
            set
            {
                this._union_got_time = value;
            }
        }

        /// <summary>
        /// Kept apart from army_list. Even if both point to the same ArmyInfo in memory, each is
        /// written as its own copy, so after a round trip they are distinct objects.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="main_army", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public global::data.ArmyInfo main_army
        {
            get
            {
                return this._main_army;
            }
            set
            {
                this._main_army = value;
            }
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(12, IsRequired=false, Name="hero_id", DataFormat=DataFormat.TwosComplement)]
        public int hero_id
        {
            get
            {
                return this._hero_id;
            }
            set
            {
                this._hero_id = value;
            }
        }

        [DefaultValue(""), global::ProtoBuf.ProtoMember(13, IsRequired=false, Name="hero_name", DataFormat=DataFormat.Default)]
        public string hero_name
        {
            get
            {
                return this._hero_name;
            }
            set
            {
                this._hero_name = value;
            }
        }
    }
}
