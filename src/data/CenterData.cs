/*
 * Carries the state of a centre point as a protobuf-net message. The fields are position, status
 * with an end time, union id, lists of armies, prison entries and titles, a main_army reference,
 * and a hero id and name. It keeps the same first six tags as BossUserData but has one title list,
 * no score list, and main_army, hero_id and hero_name at tags 8 to 10. Code that copies between
 * the two types therefore has to go property by property rather than through bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="CenterData")]
    public class CenterData : IExtensible
    {
        private Position _position;
        private int _status;
        private uint _status_end_time;
        /// <summary>
        /// 0 is skipped, 300 takes two bytes, and -1 takes ten, since negative ints are
        /// sign-extended before varint encoding.
        /// </summary>
        private int _union_id;
        /// <summary>
        /// Readonly with no setter. protobuf-net appends decoded elements to this instance, so the
        /// property is never null and is changed only through the list itself.
        /// </summary>
        private readonly List<ArmyInfo> _army_list = new List<ArmyInfo>();
        private readonly List<DBPrisonInfo> _prison_info = new List<DBPrisonInfo>();
        /// <summary>
        /// Uses tag 7, which BossUserData gives to user_title_list with the same element type.
        /// </summary>
        private readonly List<TitleInfo> _title_list = new List<TitleInfo>();
        private global::data.ArmyInfo _main_army;
        private int _hero_id;
        /// <summary>
        /// Initialised to empty so an absent tag 10 yields "" rather than null, matching the
        /// DefaultValue("") that skips writing an empty name.
        /// </summary>
        private string _hero_name = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// Unknown tags read from the wire are kept here and written back out on the next
        /// serialization; storage is made lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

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

        [DefaultValue((long) 0L), global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="status_end_time", DataFormat=DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="union_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [global::ProtoBuf.ProtoMember(7, Name="title_list", DataFormat=DataFormat.Default)]
        public List<TitleInfo> title_list
        {
            get
            {
                return this._title_list;
            }
        }

        /// <summary>
        /// A null main_army is the default and is not written; a receiver sees null when the sender
        /// left it unset.
        /// </summary>
        [DefaultValue((string) null), global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="main_army", DataFormat=DataFormat.Default)]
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

        [global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="hero_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="hero_name", DataFormat=DataFormat.Default), DefaultValue("")]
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
