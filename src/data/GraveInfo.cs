/*
 * Serializable protobuf-net message of five scalar fields at tags 1 to 5: two ints, two strings
 * and a uint time. It has no nested messages or lists, and every accessor is a plain field read or
 * write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace data {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GraveInfo")]
    public partial class GraveInfo : global::ProtoBuf.IExtensible
    {
        private int _inst_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inst_id
        {
          get { return _inst_id; }
          set { _inst_id = value; }
        }
        
        /// <summary>
        /// Starts as string.Empty with a DefaultValue of "", so an empty name is not written and a
        /// missing tag reads back as empty rather than null; the setter also accepts null, which is
        /// then skipped on write.
        /// </summary>
        private string _hero_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string hero_name
        {
          get { return _hero_name; }
          set { _hero_name = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }
        
        /// <summary>
        /// Same empty-string default as hero_name; strings are written as length-prefixed UTF-8
        /// bytes under tag 4.
        /// </summary>
        private string _killer_name = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killer_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string killer_name
        {
          get { return _killer_name; }
          set { _killer_name = value; }
        }
        
        /// <summary>
        /// A uint time at tag 5, omitted when 0.
        /// </summary>
        private uint _kill_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kill_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint kill_time
        {
          get { return _kill_time; }
          set { _kill_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
