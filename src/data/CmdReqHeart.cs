/*
 * Protobuf-net request message with a single optional int, revert, encoded under tag 1 as a
 * varint.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqHeart")]
    public class CmdReqHeart : IExtensible
    {
        private int _revert;
        private IExtension extensionObject;
        /// <summary>
        /// Left at 0, the field is not written and the message body is empty; on decode an absent
        /// tag 1 leaves revert at 0, and unknown tags go to extensionObject.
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
