/*
 * Describes a monster on the map as a protobuf-net message: a position, a res_id, a name, a lefthp
 * value and a dispear_time. Each field is optional, and a reader sees the default (null, 0 or "")
 * when a field is absent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="MapMonsterNode")]
    public class MapMonsterNode : IExtensible
    {
        private Position _position;
        private int _res_id;
        private string _name = string.Empty;
        /// <summary>
        /// Signed, so a negative lefthp is representable and encodes as ten bytes; 0 is not
        /// written, so zero and absent read the same.
        /// </summary>
        private int _lefthp;
        /// <summary>
        /// Unsigned, so the varint stays within five bytes. Values from 1 to 127 take one byte, 128
        /// takes two, and 0 is omitted.
        /// </summary>
        private uint _dispear_time;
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

        [DefaultValue(0), global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="res_id", DataFormat=DataFormat.TwosComplement)]
        public int res_id
        {
            get
            {
                return this._res_id;
            }
            set
            {
                this._res_id = value;
            }
        }

        [DefaultValue(""), global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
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

        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="lefthp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int lefthp
        {
            get
            {
                return this._lefthp;
            }
            set
            {
                this._lefthp = value;
            }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="dispear_time", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint dispear_time
        {
            get
            {
                return this._dispear_time;
            }
            set
            {
                this._dispear_time = value;
            }
        }
    }
}
