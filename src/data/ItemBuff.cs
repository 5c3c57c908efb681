/*
 * Records one buff as three optional protobuf fields: a uint end time under tag 1 and two ints
 * under tags 2 and 3. Any field left at zero is not written and reads back as zero.
 */
namespace data
{
	/// <summary>
	/// One running buff started by an item.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemBuff")]
	public class ItemBuff : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Unsigned and written as a plain varint, so it cannot be negative; zero, the default, is
		/// omitted from the message.
		/// </summary>
		private uint _end_time = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		
		private int _buff_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buff_id
		{
			get { return _buff_id; }
			set { _buff_id = value; }
		}
		
		/// <summary>
		/// A zero item_id is dropped on write just like the other two fields.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		/// <summary>
		/// Unknown tags read from the wire are kept here and written back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
