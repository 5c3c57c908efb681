/*
 * Protobuf-net response carrying one optional nested DBReward message, reward_info, under tag 1,
 * plus extensionObject for fields not declared here.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdRspGetAwardInfo")]
    public class CmdRspGetAwardInfo : IExtensible
    {
        /// <summary>
        /// Null unless set or decoded; a null reward_info is not written, and a response without
        /// tag 1 leaves it null, so callers must check it before reading.
        /// </summary>
        private DBReward _reward_info;
        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public DBReward reward_info
        {
            get { return _reward_info; }
            set { _reward_info = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
