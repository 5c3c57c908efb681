/*
 * Protobuf-net response message with the same shape as CmdReqAskHelpArmyBack: one optional int,
 * revert, under tag 1, and an extension slot for undeclared fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdRspAskHelpArmyBack")]
    public class CmdRspAskHelpArmyBack : IExtensible
    {
        private int _revert;
        private IExtension extensionObject;
        /// <summary>
        /// Skipped on write when 0; a negative value costs ten bytes because TwosComplement
        /// sign-extends it.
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
