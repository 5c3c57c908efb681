/*
 * Response to a forge request. It carries the forge id, a list of ForgeItemInfo, nested
 * ProgressInfo and SourceChangeInfo messages, a cash amount and an ArticleInfo. Its tags do not
 * line up with CmdReqForgeInfo: item_info is tag 2 here but tag 3 there, and cash is 5 here but 4
 * there. Nested messages left null are not written and come back as null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="CmdRspForgeInfo")]
    public class CmdRspForgeInfo : IExtensible
    {
        private int _forge_id;
        /// <summary>
        /// Never null and has no setter; protobuf-net adds decoded entries to this list in wire
        /// order.
        /// </summary>
        private readonly List<ForgeItemInfo> _item_info = new List<ForgeItemInfo>();
        private ProgressInfo _pro_info;
        private SourceChangeInfo _sc_info;
        private int _cash;
        private ArticleInfo _forging_art;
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

        [global::ProtoBuf.ProtoMember(2, Name="item_info", DataFormat=DataFormat.Default)]
        public List<ForgeItemInfo> item_info
        {
            get
            {
                return this._item_info;
            }
        }

        /// <summary>
        /// Each nested message is written length-prefixed under its tag only when non-null, so
        /// readers must check pro_info, sc_info and forging_art before use.
        /// </summary>
        [DefaultValue((string) null), global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="pro_info", DataFormat=DataFormat.Default)]
        public ProgressInfo pro_info
        {
            get
            {
                return this._pro_info;
            }
            set
            {
                this._pro_info = value;
            }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="sc_info", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public SourceChangeInfo sc_info
        {
            get
            {
                return this._sc_info;
            }
            set
            {
                this._sc_info = value;
            }
        }

        /// <summary>
        /// Tag 5 here, while the request sends cash under tag 4; an amount of 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="cash", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="forging_art", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public ArticleInfo forging_art
        {
            get
            {
                return this._forging_art;
            }
            set
            {
                this._forging_art = value;
            }
        }
    }
}
