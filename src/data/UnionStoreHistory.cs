/*
 * Protobuf-net contract for one entry of the repeated list in CmdRspGetUnionstoreHistory: three
 * ints in fields 1 to 3 and a uint in field 4, each omitted when zero.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionStoreHistory")]
	public class UnionStoreHistory : global::ProtoBuf.IExtensible
	{
		
		private int _user_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		
		/// <summary>
		/// For example, item_id 10 and item_num 1, with the other members at zero, encode as 10 0A
		/// 18 01.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		private int _item_num = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		
		/// <summary>
		/// Unsigned, so the varint never takes the ten-byte form a negative int would; the largest
		/// value, 4294967295, fits in five bytes. Zero counts as unset and is not written.
		/// </summary>
		private uint _buy_time = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint buy_time
		{
			get { return _buy_time; }
			set { _buy_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
