/*
 * Reports an item gift between two players as four varint ints: giver id, cash paid, receiver id
 * and item id. Each defaults to zero and a zero is not written, so a reader sees 0 both for an
 * absent field and for one sent as zero.
 */
namespace data
{
	/// <summary>
	/// Reply to an item gift: the giver pays cash, the receiver gets the item.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUnionSendGift")]
	public class CmdRspUnionSendGift : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Id of the player who pays; pairs with recive_id to tell the two sides of the gift apart.
		/// </summary>
		private int _from_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"from_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int from_id
		{
			get { return _from_id; }
			set { _from_id = value; }
		}
		
		/// <summary>
		/// Cash the giver paid, per the summary above; this reply carries it as a plain int, not in
		/// a resource-change message.
		/// </summary>
		private int _cash = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		
		/// <summary>
		/// Id of the player who receives item_id; matched on the wire by number 3, not by its name.
		/// </summary>
		private int _recive_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"recive_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recive_id
		{
			get { return _recive_id; }
			set { _recive_id = value; }
		}
		
		/// <summary>
		/// The item handed over; no count is carried, so the quantity is not part of this reply.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
