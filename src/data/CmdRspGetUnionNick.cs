/*
 * Protobuf-net response with the same tag layout as CmdReqGetUnionNick: a uint trans_id under tag
 * 2 and a repeated list under tag 1. Here the list holds UnionNickInfo messages where the request
 * holds bare ints.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspGetUnionNick")]
    public class CmdRspGetUnionNick : IExtensible
    {
        private uint _trans_id;

        private IExtension extensionObject;

        /// <summary>
        /// 0 is the default and is omitted; because the field is a uint, values above int.MaxValue
        /// such as 3000000000 stay positive and take a five-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trans_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint trans_id
        {
            get { return _trans_id; }
            set { _trans_id = value; }
        }

        /// <summary>
        /// Filled in place on decode, so an empty response leaves the list empty rather than null.
        /// </summary>
        private readonly List<UnionNickInfo> _union_info = new List<UnionNickInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"union_info", DataFormat = DataFormat.Default)]
        public List<UnionNickInfo> union_info => _union_info;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
