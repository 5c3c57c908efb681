/*
 * Holds one event entry that protobuf-net reads and writes by the tag numbers 1 to 5 in its
 * ProtoMember attributes, and those numbers, not the property names, fix the wire format. Every
 * field starts at zero, and because DefaultValue matches, a zero field is left out of the written
 * message and reads back as zero.
 */
namespace data
{
	/// <summary>
	/// One event of the list: its type, status and running time (begin_time + total_time is the end).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventBaseInfo")]
	public class EventBaseInfo : global::ProtoBuf.IExtensible
	{
		
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// In the same unit as total_time: begin 1000 with total 600 ends at 1600, and in unchecked
		/// code the uint sum wraps past uint.MaxValue.
		/// </summary>
		private uint _begin_time = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint begin_time
		{
			get { return _begin_time; }
			set { _begin_time = value; }
		}
		
		private uint _total_time = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		
		private int _status = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		
		private int _pvp_mode = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pvp_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pvp_mode
		{
			get { return _pvp_mode; }
			set { _pvp_mode = value; }
		}
		/// <summary>
		/// Keeps fields whose tags this class does not declare, so a message read and written again
		/// still carries them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
