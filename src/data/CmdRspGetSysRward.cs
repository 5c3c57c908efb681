/*
 * Protobuf-net response pairing an optional nested DBSysReward (tag 1) with a repeated list of
 * AwardInfo messages (tag 2). The list is created once and filled in place on decode, and
 * undeclared fields go to extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspGetSysRward")]
    public class CmdRspGetSysRward : IExtensible
    {
        /// <summary>
        /// Stays null when tag 1 is absent, so code reading reward_info must handle null.
        /// </summary>
        private DBSysReward _reward_info;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public DBSysReward reward_info
        {
            get { return _reward_info; }
            set { _reward_info = value; }
        }

        /// <summary>
        /// Each AwardInfo becomes its own length-delimited tag 2 entry, so three awards give three
        /// entries; an empty list writes nothing.
        /// </summary>
        private readonly List<AwardInfo> _award_list = new List<AwardInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"award_list", DataFormat = DataFormat.Default)]
        public List<AwardInfo> award_list => _award_list;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
