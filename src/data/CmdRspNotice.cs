/*
 * Protobuf-net response pairing an optional int id under tag 1 with a repeated string list, param,
 * under tag 2, plus extensionObject for undeclared fields.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspNotice")]
    public class CmdRspNotice : IExtensible
    {
        private int _id;
        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Each string is its own tag 2 entry, kept in order: params "x" and "y" give 12 01 78 12
        /// 01 79. The readonly list is appended to on decode.
        /// </summary>
        private readonly List<string> _param = new List<string>();
        [global::ProtoBuf.ProtoMember(2, Name = @"param", DataFormat = DataFormat.Default)]
        public List<string> param => _param;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
