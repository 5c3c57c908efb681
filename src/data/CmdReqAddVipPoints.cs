/*
 * A protobuf-net message whose only field is item_id, tag 1.
 */
namespace data
{
	/// <summary>
	/// Request to use an item that adds VIP points.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqAddVipPoints")]
	public class CmdReqAddVipPoints : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// It is left out when 0, its default; a reader then gets 0 back.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		/// <summary>
		/// extensionObject stays null until GetExtensionObject is called with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
