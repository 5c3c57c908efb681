/*
 * Records one member's points in one event type, with an end time bounding the count. All three
 * fields are varint ints that default to zero, and zero values are not written.
 */
namespace data
{
	/// <summary>
	/// An alliance member's points in one event type, counted until end_time.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBUserEventInfo")]
	public class DBUserEventInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// This message defines no event types; an absent field reads back as 0.
		/// </summary>
		private int _event_type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int event_type
		{
			get { return _event_type; }
			set { _event_type = value; }
		}
		
		/// <summary>
		/// Stored as a signed 32-bit int; this type does not set its unit.
		/// </summary>
		private int _end_time = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		
		/// <summary>
		/// Signed int; a negative value would take ten bytes, while 100 points fit in one.
		/// </summary>
		private int _point = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int point
		{
			get { return _point; }
			set { _point = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
