/*
 * A protobuf-net message of a city id, a repeated list of ArmyDesc at tag 2 and two int flags at
 * tags 3 and 4. The scalars start at 0 and are left out while still 0.
 */
namespace data
{
	/// <summary>
	/// The city part of a city change: whose city, its army and its repair flags.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityShowInfo")]
	public class CityShowInfo : global::ProtoBuf.IExtensible
	{
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// army is read-only like every repeated field here. Decoding appends to the list the
		/// object already holds, so merging a second message into the same instance adds to the
		/// entries already there.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.ArmyDesc> _army = new global::System.Collections.Generic.List<data.ArmyDesc>();
		[global::ProtoBuf.ProtoMember(2, Name=@"army", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.ArmyDesc> army
		{
			get { return _army; }
		}
		
		/// <summary>
		/// The flags are ints, not bools, so any value passes through unchanged.
		/// </summary>
		private int _defence_flag = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defence_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defence_flag
		{
			get { return _defence_flag; }
			set { _defence_flag = value; }
		}
		
		private int _repair_flag = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"repair_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int repair_flag
		{
			get { return _repair_flag; }
			set { _repair_flag = value; }
		}
		/// <summary>
		/// Stores fields with undeclared tags.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
