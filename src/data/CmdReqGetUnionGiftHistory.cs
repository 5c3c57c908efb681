/*
 * Protobuf-net request message whose only declared content is the int revert under tag 1. The
 * explicit IExtensible implementation lets protobuf-net store fields it does not recognise in
 * extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqGetUnionGiftHistory")]
    public class CmdReqGetUnionGiftHistory : IExtensible
    {
        private int _revert;
        private IExtension extensionObject;
        /// <summary>
        /// Zero is the default and is skipped on write, so an instance left untouched encodes to an
        /// empty payload.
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
