/*
 * Protobuf-net request message holding one optional int, revert, encoded as a varint under tag 1.
 * Fields the peer sends that this class does not declare are kept in extensionObject and written
 * back on re-serialization.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdReqGetAwardInfo")]
    public class CmdReqGetAwardInfo : IExtensible
    {
        private int _revert;
        private IExtension extensionObject;
        /// <summary>
        /// Only a non-zero value is written; negative values take ten bytes because TwosComplement
        /// varints sign-extend them.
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
