/*
 * Protobuf-net nested message pairing an int union_id (tag 1) with a string union_nick (tag 2). It
 * is the element type of CmdRspGetUnionNick.union_info, and any undeclared fields are retained in
 * extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"UnionNickInfo")]
    public class UnionNickInfo : IExtensible
    {
        private int _union_id; 
        /// <summary>
        /// union_id 5 encodes as 08 05; 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }
        /// <summary>
        /// Initialised to "" so a decoded entry without tag 2 still has a non-null nick; an empty
        /// nick is not written.
        /// </summary>
        private string _union_nick = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string union_nick
        {
            get { return _union_nick; }
            set { _union_nick = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
