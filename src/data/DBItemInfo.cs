/*
 * Pairs an item id with a held count; both are varint ints that default to zero, and zeros are
 * omitted on the wire. It serves as the element of DBItemPack and as the item field of
 * CmdRspVipOn.
 */
namespace data
{
	/// <summary>
	/// One kind of item and how many of it the player holds.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBItemInfo")]
	public class DBItemInfo : global::ProtoBuf.IExtensible
	{
		
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		/// <summary>
		/// A count of 0 is not sent, so a record for an item the player no longer holds reads back
		/// with item_num 0.
		/// </summary>
		private int _item_num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
