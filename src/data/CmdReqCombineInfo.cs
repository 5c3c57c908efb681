/*
 * Request pairing a source item, as DBItemInfo, with a target described by ForgeItemInfo. Both are
 * optional references that are left off the wire when null, so the receiver must check each one
 * before use.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="CmdReqCombineInfo")]
    public class CmdReqCombineInfo : IExtensible
    {
        private DBItemInfo _src_item_info;
        private ForgeItemInfo _com_dst_info;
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
        /// Only the tag number and type decide how bytes map. This tag 2 lines up with
        /// dst_item_info in CmdRspCombineInfo even though the names differ.
        /// </summary>
        [DefaultValue((string) null), global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="com_dst_info", DataFormat=DataFormat.Default)]
        public ForgeItemInfo com_dst_info
        {
            get
            {
                return this._com_dst_info;
            }
            set
            {
                this._com_dst_info = value;
            }
        }
    }
}
