/*
 * Protobuf-net response with one optional int, guide_id, plus an extension slot for fields it does
 * not declare.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspGuideSet")]
    public class CmdRspGuideSet : IExtensible
    {
        private int _guide_id;
        private IExtension extensionObject;
        /// <summary>
        /// Declared under tag 2, and this class has no tag 1, so guide_id 4 is written as 10 04; a
        /// peer that sends guide_id under tag 1 would have it land in extensionObject instead.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guide_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
