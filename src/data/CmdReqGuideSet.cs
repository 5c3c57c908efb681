/*
 * Protobuf-net request message carrying one optional int, guide_id, under tag 1, plus an extension
 * slot for unrecognised fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqGuideSet")]
    public class CmdReqGuideSet : IExtensible
    {
        private int _guide_id;
        private IExtension extensionObject;
        /// <summary>
        /// guide_id uses tag 1 here, while CmdRspGuideSet carries it under tag 2; each tag must
        /// match the schema of whichever side decodes this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guide_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int guide_id
        {
            get { return _guide_id; }
            set { _guide_id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
