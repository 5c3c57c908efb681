/*
 * Protobuf-net request with an int union_id under tag 1 and a string message under tag 2. Both are
 * optional and are skipped when equal to their defaults, and any unknown fields are retained in
 * extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqGetUnionMember")]
    public class CmdReqGetUnionMember : IExtensible
    {
        private int _union_id; 
        /// <summary>
        /// union_id 7 encodes as 08 07; union_id 0 is not written, so a decoder cannot tell an
        /// explicit zero from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }
        /// <summary>
        /// Initialised to "" so reading a message without tag 2 still yields a non-null string.
        /// </summary>
        private string _message = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
