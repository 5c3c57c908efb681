/*
 * Protobuf-net response whose only field is a repeated list of DBUnionUserGift messages under tag
 * 1, each written as a separate length-delimited entry.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspGetUnionGiftHistory")]
    public class CmdRspGetUnionGiftHistory : IExtensible
    {

        private IExtension extensionObject;
        /// <summary>
        /// Readonly and never null; decoding adds items to this list rather than replacing it.
        /// </summary>
        private readonly List<DBUnionUserGift> _gift_history = new List<DBUnionUserGift>();
        [ProtoMember(1, Name = @"gift_history", DataFormat = DataFormat.Default)]
        public List<DBUnionUserGift> gift_history => _gift_history;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
