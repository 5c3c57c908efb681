/*
 * Protobuf-net response whose only field is a repeated list of EventBaseInfo messages under tag 1;
 * extensionObject keeps any fields not declared.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspToolGetEventList")]
    public class CmdRspToolGetEventList : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Created once and exposed without a setter, so decoding fills this instance and an empty
        /// reply leaves an empty list.
        /// </summary>
        private readonly List<EventBaseInfo> _event_base_info = new List<EventBaseInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"event_base_info", DataFormat = DataFormat.Default)]
        public List<EventBaseInfo> event_base_info
        {
            get { return _event_base_info; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
