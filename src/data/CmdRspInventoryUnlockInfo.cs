/*
 * Response to an inventory unlock, with an ArticleTabsInfo and a cash amount. Cash is tag 2 here
 * but tag 1 in CmdReqInventoryUnlockInfo, so the two messages' bytes cannot be exchanged.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="CmdRspInventoryUnlockInfo")]
    public class CmdRspInventoryUnlockInfo : IExtensible
    {
        private ArticleTabsInfo _art_tabs_info;
        private int _cash;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Null by default and omitted from the output, so a response may arrive without tab data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="art_tabs_info", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public ArticleTabsInfo art_tabs_info
        {
            get
            {
                return this._art_tabs_info;
            }
            set
            {
                this._art_tabs_info = value;
            }
        }

        /// <summary>
        /// An ordinary varint: 0 is skipped, and a negative value costs ten bytes.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="cash", DataFormat=DataFormat.TwosComplement)]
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
