/*
 * Serializable protobuf-net message of ten scalar fields at tags 1 to 10: six ints, a uint time
 * and four strings. It shares several member names with UserSpeakInfo, but only tags 1, 2 and 4
 * line up between the two; user_name, for example, is tag 10 here and tag 3 there. All accessors
 * are plain field reads and writes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionSpeakInfo")]
    public partial class UnionSpeakInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// inst_id and user_id share tags 1 and 2 with UserSpeakInfo, both as plain varint ints
        /// omitted at zero.
        /// </summary>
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
        /// Tag 3 is an int here, whereas UserSpeakInfo uses tag 3 for a string, so bytes written by
        /// one class and read by the other mismatch the wire type at this tag.
        /// </summary>
        private int _union_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_id
        {
          get { return _union_id; }
          set { _union_id = value; }
        }
        private string _union_nick = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string union_nick
        {
          get { return _union_nick; }
          set { _union_nick = value; }
        }
        private string _union_name = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string union_name
        {
          get { return _union_name; }
          set { _union_name = value; }
        }
        /// <summary>
        /// A uint, so only 0 to 4294967295 fit; 0 is its default and is not written.
        /// </summary>
        private uint _speak_time;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"speak_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint speak_time
        {
          get { return _speak_time; }
          set { _speak_time = value; }
        }
        /// <summary>
        /// The setter applies no length or content check; the empty default is omitted from the
        /// output.
        /// </summary>
        private string _desc = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
          get { return _desc; }
          set { _desc = value; }
        }
        private int _union_pic;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"union_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_pic
        {
          get { return _union_pic; }
          set { _union_pic = value; }
        }
        private int _user_pic;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"user_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user_pic
        {
          get { return _user_pic; }
          set { _user_pic = value; }
        }
        /// <summary>
        /// Declared last, at tag 10; the tag, not the position in the class, fixes its place on the
        /// wire.
        /// </summary>
        private string _user_name = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string user_name
        {
          get { return _user_name; }
          set { _user_name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
