/*
 * Protobuf-net nested message with two optional ints, k under tag 1 and uin under tag 2. It is the
 * element type of CmdRspKing.king_list, where each instance is written inside its own
 * length-delimited tag 1 entry.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"KingInfo")]
    public class KingInfo : IExtensible
    {
        private int _k;
        private int _uin;
        private IExtension extensionObject;
        /// <summary>
        /// k 0 is skipped; k 2 with uin 300 encodes as 08 02 10 AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"k", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int k
        {
            get { return _k; }
            set { _k = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
