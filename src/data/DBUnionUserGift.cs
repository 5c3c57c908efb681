/*
 * Serializable protobuf-net message that pairs three int scalars with a repeated list of nested
 * AwardInfo messages, under tags 1 to 4. Zero scalars are left out of the output, and the list is
 * filled in place on read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBUnionUserGift")]
    public partial class DBUnionUserGift : global::ProtoBuf.IExtensible
    {
        private int _inst;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inst
        {
          get { return _inst; }
          set { _inst = value; }
        }
        
        /// <summary>
        /// The list is readonly and has no setter, so callers clear it or add items rather than
        /// assign a new list; each AwardInfo is written as a separate sub-message under tag 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AwardInfo> _award_list = new global::System.Collections.Generic.List<AwardInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"award_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AwardInfo> award_list
        {
          get { return _award_list; }
        }
        
        /// <summary>
        /// clear_flag is an int, not a bool; any value is stored and written, and only 0 is dropped
        /// from the output.
        /// </summary>
        private int _clear_flag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"clear_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int clear_flag
        {
          get { return _clear_flag; }
          set { _clear_flag = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
