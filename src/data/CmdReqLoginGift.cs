/*
 * Protobuf-net request message with one optional int, uin, sent as a tag 1 varint; unrecognised
 * fields survive a round trip through extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqLoginGift")]
    public class CmdReqLoginGift : IExtensible
    {
        private int _uin;
        private IExtension extensionObject;
        /// <summary>
        /// uin 300 is written as 08 AC 02; uin 0 is skipped as the declared default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
