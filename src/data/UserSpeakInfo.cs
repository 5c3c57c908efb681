/*
 * Serializable protobuf-net message of eleven scalar fields at tags 1 to 11: seven ints, a uint
 * time and three strings. Every member is optional on the wire, so a value equal to its default,
 * zero or an empty string, is dropped on write and restored from the field initializer on read.
 * Tags 1, 2 and 4 match UnionSpeakInfo, but the other tags are laid out differently. The accessors
 * do only plain field reads and writes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace data {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserSpeakInfo")]
    public partial class UserSpeakInfo : global::ProtoBuf.IExtensible
    {   
        private int _inst_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inst_id
        {
          get { return _inst_id; }
          set { _inst_id = value; }
        }
        private int _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user_id
        {
          get { return _user_id; }
          set { _user_id = value; }
        }
        /// <summary>
        /// Tag 3 carries a string here, where UnionSpeakInfo carries an int union_id, so the two
        /// message types are not interchangeable on the wire.
        /// </summary>
        private string _user_name = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string user_name
        {
          get { return _user_name; }
          set { _user_name = value; }
        }
        private string _union_nick = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string union_nick
        {
          get { return _union_nick; }
          set { _union_nick = value; }
        }
        private int _union_level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_level
        {
          get { return _union_level; }
          set { _union_level = value; }
        }
        /// <summary>
        /// server_id is a plain varint int like the others; a negative id would take ten bytes, and
        /// zero is not written.
        /// </summary>
        private int _server_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int server_id
        {
          get { return _server_id; }
          set { _server_id = value; }
        }
        /// <summary>
        /// This is tag 7 here but tag 6 in UnionSpeakInfo, so code that copies between the two must
        /// map members by name, not by tag.
        /// </summary>
        private uint _speak_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"speak_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint speak_time
        {
          get { return _speak_time; }
          set { _speak_time = value; }
        }
        private string _desc = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
          get { return _desc; }
          set { _desc = value; }
        }
        private int _union_pic;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"union_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_pic
        {
          get { return _union_pic; }
          set { _union_pic = value; }
        }
        /// <summary>
        /// vip_level takes tag 10, which UnionSpeakInfo uses for a string, while user_pic at tag 11
        /// has no counterpart there and would land in that class's extension storage.
        /// </summary>
        private int _vip_level;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip_level
        {
          get { return _vip_level; }
          set { _vip_level = value; }
        }
        private int _user_pic;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"user_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user_pic
        {
          get { return _user_pic; }
          set { _user_pic = value; }
        }
        /// <summary>
        /// Unknown-field storage, created on demand by GetExtensionObject when createIfMissing is
        /// true and written back out on serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
