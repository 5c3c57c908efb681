/*
 * Pairs one optional nested DBItemInfo message with a repeated list of ints, serialized by
 * protobuf-net under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBUnionStoreInfo")]
    public partial class DBUnionStoreInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null; null is left out of the output, and a reader that finds no tag 1 keeps it
        /// null, so callers must check it before use.
        /// </summary>
        private DBItemInfo _item_info = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBItemInfo item_info
        {
          get { return _item_info; }
          set { _item_info = value; }
        }
        
        /// <summary>
        /// A readonly list filled in place on read; duplicates are kept as written, since List
        /// imposes no uniqueness.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Int32> _request_uin_list = new global::System.Collections.Generic.List<Int32>();
        [global::ProtoBuf.ProtoMember(2, Name=@"request_uin_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<Int32> request_uin_list
        {
          get { return _request_uin_list; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
