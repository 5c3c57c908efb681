/*
 * Serializable protobuf-net message made of six int counters and one repeated list of nested
 * DBUserEventInfo messages, numbered 1 to 7. Every scalar defaults to zero and is omitted from the
 * output at zero. The list is created with the object, exposed without a setter and appended to
 * during deserialization. The accessors apply no validation.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBUnionUser")]
    public partial class DBUnionUser : global::ProtoBuf.IExtensible
    { 
        /// <summary>
        /// Written as a plain varint; a negative id would take ten bytes, and 0 is
        /// indistinguishable from an unset id after a round trip.
        /// </summary>
        private int _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user_id
        {
          get { return _user_id; }
          set { _user_id = value; }
        }
        private int _score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score
        {
          get { return _score; }
          set { _score = value; }
        }
        private int _user_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user_level
        {
          get { return _user_level; }
          set { _user_level = value; }
        }
        /// <summary>
        /// used_union_score and got_union_score sit at tags 4 and 6; the tag number, not the
        /// declaration order, decides where each value is read from, so reordering members leaves
        /// the wire format unchanged, but renumbering breaks existing data.
        /// </summary>
        private int _used_union_score;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"used_union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int used_union_score
        {
          get { return _used_union_score; }
          set { _used_union_score = value; }
        }
        private int _kill_num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kill_num
        {
          get { return _kill_num; }
          set { _kill_num = value; }
        }
        private int _got_union_score;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"got_union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int got_union_score
        {
          get { return _got_union_score; }
          set { _got_union_score = value; }
        }
        
        /// <summary>
        /// Each DBUserEventInfo element is written as its own length-prefixed sub-message under tag
        /// 7, in list order; an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DBUserEventInfo> _event_info = new global::System.Collections.Generic.List<DBUserEventInfo>();

        [global::ProtoBuf.ProtoMember(7, Name=@"event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DBUserEventInfo> event_info
        {
          get { return _event_info; }
        }
    
        /// <summary>
        /// Keeps fields whose tags are not declared here, so they are written back on the next
        /// serialization instead of being dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
