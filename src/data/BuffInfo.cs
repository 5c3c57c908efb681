/*
 * A protobuf-net message with one repeated field, tag 1.
 */
namespace data
{
	/// <summary>
	/// The player's running item buffs.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffInfo")]
	public class BuffInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The list has no setter: it is made with the object and protobuf-net adds decoded entries
		/// to it, so callers must fill or clear that same list. With no entries nothing is written.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.ItemBuff> _item_buff = new global::System.Collections.Generic.List<data.ItemBuff>();
		[global::ProtoBuf.ProtoMember(1, Name=@"item_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.ItemBuff> item_buff
		{
			get { return _item_buff; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
