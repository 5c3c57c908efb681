/*
 * Protobuf-net message combining a nested data.DBUnionStoreInfo in field 1 with two ints in fields
 * 2 and 3, all optional.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUnionItemChange")]
	public class CmdRspUnionItemChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null unless field 1 is received; an instance with every member at its default encodes to
		/// no bytes at all.
		/// </summary>
		private data.DBUnionStoreInfo _store_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"store_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public data.DBUnionStoreInfo store_info
		{
			get { return _store_info; }
			set { _store_info = value; }
		}
		
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _user = default(int);
		/// <summary>
		/// For example, type 2 and user 15 with no store info encode as 10 02 18 0F.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int user
		{
			get { return _user; }
			set { _user = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
