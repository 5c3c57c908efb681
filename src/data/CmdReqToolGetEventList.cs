/*
 * Protobuf-net request message holding one optional int, event_type, as a tag 1 varint, with
 * extensionObject retaining unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqToolGetEventList")]
    public class CmdReqToolGetEventList : IExtensible
    {
        private int _event_type;
        private IExtension extensionObject;
        /// <summary>
        /// event_type 0 equals the default and is not sent, so the receiver finds the field absent
        /// and decodes 0; event_type 2 is sent as 08 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int event_type
        {
            get { return _event_type; }
            set { _event_type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
