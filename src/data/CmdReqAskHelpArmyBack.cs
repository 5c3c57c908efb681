/*
 * Protobuf-net request message with one optional int, revert, under tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqAskHelpArmyBack")]
    public class CmdReqAskHelpArmyBack : IExtensible
    {
        private int _revert;
        private IExtension extensionObject;
        /// <summary>
        /// Because the default is 0 and the field is optional, revert = 0 is not written, so a
        /// fresh instance serializes to zero bytes; revert = 5 is written as 08 05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int revert
        {
            get { return _revert; }
            set { _revert = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
