/*
 * Response with the same tags and element types as CmdReqCombineInfo: the source item under tag 1
 * and the resulting ForgeItemInfo under tag 2. Both are optional references.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="CmdRspCombineInfo")]
    public class CmdRspCombineInfo : IExtensible
    {
        private DBItemInfo _src_item_info;
        private ForgeItemInfo _dst_item_info;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="src_item_info", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public DBItemInfo src_item_info
        {
            get
            {
                return this._src_item_info;
            }
            set
            {
                this._src_item_info = value;
            }
        }

        /// <summary>
        /// Null is the default and is not written, so a response without tag 2 deserializes with
        /// this left null.
        /// </summary>
        [DefaultValue((string) null), global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="dst_item_info", DataFormat=DataFormat.Default)]
        public ForgeItemInfo dst_item_info
        {
            get
            {
                return this._dst_item_info;
            }
            set
            {
                this._dst_item_info = value;
            }
        }
    }
}
