/*
 * Protobuf-net request holding a repeated int union_id (tag 1) and an optional uint trans_id (tag
 * 2). The members are declared out of tag order, but the wire layout follows the tag numbers, not
 * the member order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdReqGetUnionNick")]
    public class CmdReqGetUnionNick : IExtensible
    {
        private uint _trans_id;
        private IExtension extensionObject;
        /// <summary>
        /// trans_id 0 is omitted; any other value is written as key 10 followed by its unsigned
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trans_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint trans_id
        {
            get { return _trans_id; }
            set { _trans_id = value; }
        }

        /// <summary>
        /// The list is not packed, so each id is written as its own tag 1 varint: ids 3 and 4 give
        /// 08 03 08 04. It is readonly and exposed only through a getter, so deserialization
        /// appends into this instance.
        /// </summary>
        private readonly List<int> _union_id = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
        public List<int> union_id => _union_id;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
