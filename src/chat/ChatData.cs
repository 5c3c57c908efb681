/*
 * Chat message contracts serialized with protobuf-net. CmdReqChat carries a chat request's type,
 * index range and param, and ChatInfo carries one message together with sender details. Each
 * property maps to a numbered wire field. Each class also keeps an extension object so that
 * unknown fields read from the wire are retained.
 */
using System;
using ProtoBuf;

namespace chat
{
    /// <summary>
    /// The ProtoContract name and each ProtoMember number define the wire format. Changing a number
    /// breaks reading data from peers that still use the old one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdReqChat")]
    public class CmdReqChat : global::ProtoBuf.IExtensible
    {
        private int _chat_type;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative value takes ten bytes.
        /// Because of the DefaultValue attribute, a value of 0 is left off the wire and reads back
        /// as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chat_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chat_type
        {
            get { return _chat_type; }
            set { _chat_type = value; }
        }
        private int _begin_index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"begin_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int begin_index
        {
            get { return _begin_index; }
            set { _begin_index = value; }
        }
        private int _end_index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"end_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int end_index
        {
            get { return _end_index; }
            set { _end_index = value; }
        }
        private int _param;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int param
        {
            get { return _param; }
            set { _param = value; }
        }
        /// <summary>
        /// Holds fields that the contract does not declare, so they survive being read and written
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member that protobuf-net calls. When createIfMissing is false and
        /// nothing has been stored, it can return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Field numbers 1 to 10 follow the order of declaration here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatInfo")]
    public class ChatInfo : global::ProtoBuf.IExtensible
    {
        private int _inst_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inst_id
        {
            get { return _inst_id; }
            set { _inst_id = value; }
        }
        private int _user;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user
        {
            get { return _user; }
            set { _user = value; }
        }
        /// <summary>
        /// String fields start as "" rather than null, matching their DefaultValue, so an empty
        /// string is not written and an absent field reads back as empty.
        /// </summary>
        private string _word = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"word", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string word
        {
            get { return _word; }
            set { _word = value; }
        }
        private uint _char_time;
        /// <summary>
        /// An unsigned field marked TwosComplement is also written as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"char_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint char_time
        {
            get { return _char_time; }
            set { _char_time = value; }
        }
        private string _uer_name = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"uer_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uer_name
        {
            get { return _uer_name; }
            set { _uer_name = value; }
        }
        private string _union_nick_name = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"union_nick_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string union_nick_name
        {
            get { return _union_nick_name; }
            set { _union_nick_name = value; }
        }
        private int _user_pic;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"user_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user_pic
        {
            get { return _user_pic; }
            set { _user_pic = value; }
        }
        private int _vip;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _union_id;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }
        private int _k;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"k", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int k
        {
            get { return _k; }
            set { _k = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
