/*
 * Protobuf-net request carrying one optional int, gift_id, as a tag 1 varint, with an extension
 * slot that keeps unrecognised fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdReqGetSysRward")]
    public class CmdReqGetSysRward : IExtensible
    {
        private int _gift_id;
        private IExtension extensionObject;
        /// <summary>
        /// gift_id 0 equals the declared default and is omitted; gift_id 150 is written as 08 96
        /// 01, since 150 needs two varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gift_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gift_id
        {
            get { return _gift_id; }
            set { _gift_id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
