/*
 * Carries one UnionHelpInfo entry of DBUnionData.help_list, tagged 1 to 8. It holds the integers
 * uin, type, id, max_num, inst and param, a repeated int uin_list, and a uint end_time.
 * protobuf-net creates instances through the explicit public parameterless constructor, and the
 * field initializers run first, so uin_list is non-null on every instance.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace data
{
  
    [global::ProtoBuf.ProtoContract(Name=@"UnionHelpInfo")]
    [Serializable]
    public class UnionHelpInfo : global::ProtoBuf.IExtensible
    {
        private int _uin;
        private int _type;
        private int _id;
        private int _max_num;
        /// <summary>
        /// uin_list is written unpacked under tag 5, one key and one varint per element, so
        /// duplicates are kept as separate entries; nothing here caps its Count at max_num.
        /// </summary>
        private readonly List<int> _uin_list = new List<int>();
        private int _inst;
        private int _param;
        /// <summary>
        /// end_time is unsigned, so it cannot go below 0. Subtracting a larger uint in unchecked
        /// code wraps: 5u - 10u gives 4294967291.
        /// </summary>
        private uint _end_time;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Empty body: construction only runs the field initializers above.
        /// </summary>
        public UnionHelpInfo() {}
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        /// <summary>
        /// type and id are plain ints with default 0, so an entry with type 0 writes no tag 2 and
        /// reads back with type 0 just like one where type was never set.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_num
        {
            get { return _max_num; }
            set { _max_num = value; }
        }
        [global::ProtoBuf.ProtoMember(5, Name=@"uin_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> uin_list
        {
            get { return _uin_list; }
        }
    
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inst
        {
            get { return _inst; }
            set { _inst = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int param
        {
            get { return _param; }
            set { _param = value; }
        }
        /// <summary>
        /// With DefaultValue of uint 0, an end_time of 0 is dropped from the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
