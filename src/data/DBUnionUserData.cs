/*
 * Serializable protobuf-net message with five int scalars, one uint and three repeated int lists,
 * under tags 1 to 9. Scalars at their zero default are omitted from the output. The three lists
 * are readonly fields created with the object, never null, and filled by appending on read. All
 * accessors are plain field reads and writes, so there is no ordering or dependency between
 * members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBUnionUserData")]
    public partial class DBUnionUserData : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// A zero union_id is not written and reads back as zero, so zero cannot be told apart from
        /// a missing value.
        /// </summary>
        private int _union_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_id
        {
          get { return _union_id; }
          set { _union_id = value; }
        }
        private int _union_score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_score
        {
          get { return _union_score; }
          set { _union_score = value; }
        }
        
        /// <summary>
        /// union_gift, join_union and invite_union are three independent int lists at tags 3, 5 and
        /// 6; an int may appear in more than one of them, or more than once in one, since nothing
        /// here checks membership.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Int32> _union_gift = new global::System.Collections.Generic.List<Int32>();
        [global::ProtoBuf.ProtoMember(3, Name=@"union_gift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<Int32> union_gift
        {
          get { return _union_gift; }
        }
        
        /// <summary>
        /// gift_clear_time is a signed int, while help_begin_time at tag 8 is a uint; both are
        /// varints, but a negative value here costs ten bytes and cannot be held in the unsigned
        /// field.
        /// </summary>
        private int _gift_clear_time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gift_clear_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gift_clear_time
        {
          get { return _gift_clear_time; }
          set { _gift_clear_time = value; }
        }
        
        private readonly global::System.Collections.Generic.List<Int32> _join_union = new global::System.Collections.Generic.List<Int32>();
        [global::ProtoBuf.ProtoMember(5, Name=@"join_union", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<Int32> join_union
        {
          get { return _join_union; }
        }
        
        private readonly global::System.Collections.Generic.List<Int32> _invite_union = new global::System.Collections.Generic.List<Int32>();
        [global::ProtoBuf.ProtoMember(6, Name=@"invite_union", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<Int32> invite_union
        {
          get { return _invite_union; }
        }
        
        private int _help_union_score;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"help_union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int help_union_score
        {
          get { return _help_union_score; }
          set { _help_union_score = value; }
        }
        private uint _help_begin_time;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"help_begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint help_begin_time
        {
          get { return _help_begin_time; }
          set { _help_begin_time = value; }
        }
        /// <summary>
        /// A plain counter with no upper bound; incrementing past int.MaxValue wraps to a negative
        /// value in the default unchecked context.
        /// </summary>
        private int _speak_num;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"speak_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int speak_num
        {
          get { return _speak_num; }
          set { _speak_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
