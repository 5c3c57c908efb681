/*
 * Protobuf-net message whose one optional member, field 1, is a nested data.DBUnionGift.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspNoticeAddUnionGift")]
	public class CmdRspNoticeAddUnionGift : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Stays null unless field 1 arrives; a null is left off the wire, so an empty instance
		/// encodes to zero bytes.
		/// </summary>
		private data.DBUnionGift _union_gift = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public data.DBUnionGift union_gift
		{
			get { return _union_gift; }
			set { _union_gift = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
