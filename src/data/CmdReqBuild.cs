/*
 * A protobuf-net message of four optional ints tagged 1 to 4, build_type, pos, quick and step,
 * each 0 until set and left out while 0.
 */
namespace data
{
	/// <summary>
	/// Request to put up a new building on a city slot.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBuild")]
	public class CmdReqBuild : global::ProtoBuf.IExtensible
	{
		
		private int _build_type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"build_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int build_type
		{
			get { return _build_type; }
			set { _build_type = value; }
		}
		
		/// <summary>
		/// pos picks the slot by number. A pos of 0 is not written, so slot 0 and no slot look
		/// alike to the reader.
		/// </summary>
		private int _pos = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		
		/// <summary>
		/// quick and step are ints rather than bools or enums, so any value set here is sent
		/// unchanged.
		/// </summary>
		private int _quick = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quick
		{
			get { return _quick; }
			set { _quick = value; }
		}
		
		private int _step = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}
		/// <summary>
		/// Keeps fields with tags above 4 or otherwise undeclared.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
