/*
 * Protobuf-net reply with three separate optional fields: cash at tag 1, an item record at tag 2
 * and the bookmark capacity at tag 3. Each is written only when it differs from its default, so a
 * field that was not sent and one set to zero or null decode alike.
 */
namespace data
{
	/// <summary>
	/// Reply to adding bookmark room.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspAddBookmarkCap")]
	public class CmdRspAddBookmarkCap : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A cash of 0 is skipped on write and read back as 0.
		/// </summary>
		private int _cash = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		
		private data.DBItemInfo _item_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.DBItemInfo item_info
		{
			get { return _item_info; }
			set { _item_info = value; }
		}
		
		/// <summary>
		/// Matched by tag 3 on read, so the order in which fields arrive does not matter.
		/// </summary>
		private int _bookmark_cap = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bookmark_cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bookmark_cap
		{
			get { return _bookmark_cap; }
			set { _bookmark_cap = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
