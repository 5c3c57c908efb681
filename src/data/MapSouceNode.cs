/*
 * Describes a resource node on the map as a protobuf-net message. It holds a position and fourteen
 * tagged fields: type, level, status, id, armyinst, leftnum, begintime, getnum, getspeed, got, a
 * prison_hero list, from_monster_id and born_time. Every scalar is an optional signed int, skipped
 * when 0, and nothing here keeps the count fields consistent with one another.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="MapSouceNode")]
    public class MapSouceNode : IExtensible
    {
        private Position _position;
        private int _type;
        private int _level;
        private int _status;
        private int _id;
        private int _armyinst;
        private int _leftnum;
        /// <summary>
        /// Declared int, whereas MapMonsterNode keeps its time as uint; a negative value is
        /// accepted and costs ten bytes.
        /// </summary>
        private int _begintime;
        private int _getnum;
        private int _getspeed;
        private int _got;
        /// <summary>
        /// Unpacked repeated field under tag 12. Its key is (12 &lt;&lt; 3) = 96, one byte per
        /// element, followed by the varint for each id.
        /// </summary>
        private readonly List<int> _prison_hero = new List<int>();
        private int _from_monster_id;
        private int _born_time;
        /// <summary>
        /// Receives any tags read from the wire that this class does not declare, so they are
        /// written back out on re-serialization.
        /// </summary>
        private IExtension extensionObject;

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

        [DefaultValue(0), global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [DefaultValue(0), global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="armyinst", DataFormat=DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="leftnum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int leftnum
        {
            get
            {
                return this._leftnum;
            }
            set
            {
                this._leftnum = value;
            }
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="begintime", DataFormat=DataFormat.TwosComplement)]
        public int begintime
        {
            get
            {
                return this._begintime;
            }
            set
            {
                this._begintime = value;
            }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="getnum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int getnum
        {
            get
            {
                return this._getnum;
            }
            set
            {
                this._getnum = value;
            }
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="getspeed", DataFormat=DataFormat.TwosComplement)]
        public int getspeed
        {
            get
            {
                return this._getspeed;
            }
            set
            {
                this._getspeed = value;
            }
        }

        /// <summary>
        /// got, getnum, getspeed and leftnum are separate optional ints; setting one does not
        /// update the others.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="got", DataFormat=DataFormat.TwosComplement)]
        public int got
        {
            get
            {
                return this._got;
            }
            set
            {
                this._got = value;
            }
        }

        [global::ProtoBuf.ProtoMember(12, Name="prison_hero", DataFormat=DataFormat.TwosComplement)]
        public List<int> prison_hero
        {
            get
            {
                return this._prison_hero;
            }
        }

        /// <summary>
        /// 0 is the default and is not written, so a zero id and an absent one read back the same.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(13, IsRequired=false, Name="from_monster_id", DataFormat=DataFormat.TwosComplement)]
        public int from_monster_id
        {
            get
            {
                return this._from_monster_id;
            }
            set
            {
                this._from_monster_id = value;
            }
        }

        /// <summary>
        /// Tag 14. Tags 1 to 15 fit a one-byte key, so any new field numbered 16 or above costs an
        /// extra byte each time it is written.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(14, IsRequired=false, Name="born_time", DataFormat=DataFormat.TwosComplement)]
        public int born_time
        {
            get
            {
                return this._born_time;
            }
            set
            {
                this._born_time = value;
            }
        }
    }
}
