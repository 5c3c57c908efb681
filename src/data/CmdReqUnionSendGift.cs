/*
 * Names a recipient user and an item as fields 1 and 2 of a protobuf-net message; both are varints
 * that are omitted while zero.
 */
namespace data
{
	/// <summary>
	/// Request to give an item to an alliance member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionSendGift")]
	public class CmdReqUnionSendGift : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; user = 42 encodes as 08 2A.
		/// </summary>
		private int _user = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int user
		{
			get { return _user; }
			set { _user = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10. No count is carried, so each message holds exactly one item id, and a
		/// zero item_id leaves the field out.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
