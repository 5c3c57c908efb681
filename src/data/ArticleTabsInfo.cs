/*
 * Holds two integers as a protobuf-net message: inventory_level under tag 1 and inventroy_tabs_num
 * under tag 2, each written as a varint. A field left at 0 is skipped when written and reads back
 * as 0. Unknown tags received are kept in the extension object, so they survive a round trip.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name=@"ArticleTabsInfo")]
    [Serializable]
    public class ArticleTabsInfo : global::ProtoBuf.IExtensible
    {
        private int _inventory_level;
        /// <summary>
        /// Tag 2 identifies this value on the wire, so the property can be renamed freely but the
        /// number cannot change without breaking data already written.
        /// </summary>
        private int _inventroy_tabs_num;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inventory_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inventory_level
        {
            get { return _inventory_level; }
            set { _inventory_level = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inventroy_tabs_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inventroy_tabs_num
        {
            get { return _inventroy_tabs_num; }
            set { _inventroy_tabs_num = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
