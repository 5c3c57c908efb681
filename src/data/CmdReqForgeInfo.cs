/*
 * Request that carries a forge id and type, a list of ForgeItemInfo inputs, and the integer
 * amounts cash, sliver_coin, forged_item_type and forge_time. Every scalar is an optional int
 * whose zero value is not written, so a receiver cannot tell zero from absent. The item list is
 * fixed at construction, and protobuf-net fills it by appending.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="CmdReqForgeInfo")]
    public class CmdReqForgeInfo : IExtensible
    {
        private int _forge_id;
        private int _forge_type;
        /// <summary>
        /// Elements go out in list order, one length-prefixed entry per item under tag 3; an empty
        /// list adds no bytes.
        /// </summary>
        private readonly List<ForgeItemInfo> _item_info = new List<ForgeItemInfo>();
        private int _cash;
        private int _sliver_coin;
        private int _forged_item_type;
        private int _forge_time;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="forge_id", DataFormat=DataFormat.TwosComplement)]
        public int forge_id
        {
            get
            {
                return this._forge_id;
            }
            set
            {
                this._forge_id = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="forge_type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int forge_type
        {
            get
            {
                return this._forge_type;
            }
            set
            {
                this._forge_type = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, Name="item_info", DataFormat=DataFormat.Default)]
        public List<ForgeItemInfo> item_info
        {
            get
            {
                return this._item_info;
            }
        }

        /// <summary>
        /// A signed int, so the type allows a negative amount, which encodes as ten bytes; nothing
        /// in this class limits the range.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="cash", DataFormat=DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="sliver_coin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int sliver_coin
        {
            get
            {
                return this._sliver_coin;
            }
            set
            {
                this._sliver_coin = value;
            }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="forged_item_type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int forged_item_type
        {
            get
            {
                return this._forged_item_type;
            }
            set
            {
                this._forged_item_type = value;
            }
        }

        /// <summary>
        /// Declared int, unlike the uint time fields in the user and map messages, so values above
        /// 2147483647 cannot be held here.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="forge_time", DataFormat=DataFormat.TwosComplement)]
        public int forge_time
        {
            get
            {
                return this._forge_time;
            }
            set
            {
                this._forge_time = value;
            }
        }
    }
}
