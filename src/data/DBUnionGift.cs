/*
 * Serializable protobuf-net message that carries three scalar fields under tags 1 to 3; the plain
 * accessors store whatever they are given, without checks.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace data {  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBUnionGift")]
    public partial class DBUnionGift : global::ProtoBuf.IExtensible
    {
        private int _inst_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inst_id
        {
          get { return _inst_id; }
          set { _inst_id = value; }
        }
        private uint _create_time;
        /// <summary>
        /// Stored unsigned, so the range is 0 to 4294967295; because 0 is the default, it is left
        /// out on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint create_time
        {
          get { return _create_time; }
          set { _create_time = value; }
        }
        /// <summary>
        /// An open int with no enum behind it here; any value round-trips, but only non-zero values
        /// reach the wire.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
