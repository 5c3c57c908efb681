/*
 * Request holding one cash amount as a varint under tag 1. The amount is omitted when 0, so an
 * empty message and cash = 0 produce the same bytes.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="CmdReqInventoryUnlockInfo")]
    public class CmdReqInventoryUnlockInfo : IExtensible
    {
        private int _cash;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="cash", DataFormat=DataFormat.TwosComplement)]
        public int cash
        {
            get
            {
                return this._cash;
            }
            set
            {
                this._cash = value;
            }
        }
    }
}
