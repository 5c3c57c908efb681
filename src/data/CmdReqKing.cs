/*
 * Protobuf-net request with one optional int field, revert, under tag 1. Any fields the peer sends
 * that this class does not declare are carried in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqKing")]
    public class CmdReqKing : IExtensible
    {
        private int _revert;
        private IExtension extensionObject;
        /// <summary>
        /// A value of 1 encodes as 08 01, while 0 matches the default and produces no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int revert
        {
            get { return _revert; }
            set { _revert = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
