/*
 * Wraps the player's items as a repeated list of DBItemInfo records.
 */
namespace data
{
	/// <summary>
	/// The player's item pack.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBItemPack")]
	public class DBItemPack : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Never null; items are appended in wire order, and nothing here merges two records that
		/// share the same item_id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.DBItemInfo> _item_list = new global::System.Collections.Generic.List<data.DBItemInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.DBItemInfo> item_list
		{
			get { return _item_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
