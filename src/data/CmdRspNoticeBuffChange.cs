/*
 * Pushes a repeated list of ItemBuff messages under tag 1 as the whole body of the notice.
 */
namespace data
{
	/// <summary>
	/// Notice of the player's buffs now running.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspNoticeBuffChange")]
	public class CmdRspNoticeBuffChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// An empty list writes no bytes, so a notice with no buffs encodes as zero bytes.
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
