/*
 * Protobuf-net response whose single field is a repeated list of KingInfo entries under tag 1,
 * each written as a length-delimited nested message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdRspKing")]
    public class CmdRspKing : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and getter-only, so decoding appends to this list and the property is never
        /// null.
        /// </summary>
        private readonly List<KingInfo> _king_list = new List<KingInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"king_list", DataFormat = DataFormat.Default)]
        public List<KingInfo> king_list
        {
            get { return _king_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
