/*
 * Protobuf-net response carrying an int revert under tag 1 and an optional nested DBSysReward,
 * sys_reward, under tag 2. Each field is skipped on write when it holds its default, and unknown
 * fields are preserved.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspHeart")]
    public class CmdRspHeart : IExtensible
    {
        private int _revert;
        private DBSysReward _sys_reward;
        private IExtension extensionObject;
        /// <summary>
        /// revert 0 is not written, so a response with revert 0 and no sys_reward encodes to zero
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int revert
        {
            get { return _revert; }
            set { _revert = value; }
        }
        /// <summary>
        /// Null when tag 2 is absent, so readers must null-check sys_reward before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sys_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public DBSysReward sys_reward
        {
            get { return _sys_reward; }
            set { _sys_reward = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
