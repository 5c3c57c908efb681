/*
 * Describes a camp on the map as a protobuf-net message: a position, an id, two names, an armyinst
 * number and a list of prison_hero ints. The strings start empty rather than null, and scalars at
 * their default are skipped when writing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="MapCampNode")]
    public class MapCampNode : IExtensible
    {
        private Position _position;
        private int _id;
        /// <summary>
        /// Both names start as "" and carry DefaultValue(""), so an empty name is never written and
        /// an absent one reads back as "".
        /// </summary>
        private string _name = string.Empty;
        private string _unionname = string.Empty;
        private int _armyinst;
        /// <summary>
        /// Written unpacked, because the attribute sets no packing: each int gets its own key byte
        /// and varint. For example, ids 5 and 200 cost 1+1 and 1+2 bytes, five in all.
        /// </summary>
        private readonly List<int> _prison_hero = new List<int>();
        private IExtension extensionObject;

        /// <summary>
        /// Created only when protobuf-net asks with createIfMissing set, and holds any tags this
        /// class does not declare.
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

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [DefaultValue(""), global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="unionname", DataFormat=DataFormat.Default)]
        public string unionname
        {
            get
            {
                return this._unionname;
            }
            set
            {
                this._unionname = value;
            }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="armyinst", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int armyinst
        {
            get
            {
                return this._armyinst;
            }
            set
            {
                this._armyinst = value;
            }
        }

        [global::ProtoBuf.ProtoMember(6, Name="prison_hero", DataFormat=DataFormat.TwosComplement)]
        public List<int> prison_hero
        {
            get
            {
                return this._prison_hero;
            }
        }
    }
}
