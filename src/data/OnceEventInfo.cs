/*
 * Holds one event's score record as seven optional int fields under tags 1 to 7, collected in
 * GameEventInfo.event_info. Unlike EventBaseInfo, end_time here is a signed int, so a value moved
 * between the two needs a cast, and an unchecked cast of a time past int.MaxValue turns negative.
 */
namespace data
{
	/// <summary>
	/// Points in one event; save_flag 1 keeps them with the player, 2 with the alliance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OnceEventInfo")]
	public class OnceEventInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Zero, the default, is not written, so a record whose flag was never set arrives with 0,
		/// which is neither of the two kinds named above.
		/// </summary>
		private int _save_flag = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"save_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int save_flag
		{
			get { return _save_flag; }
			set { _save_flag = value; }
		}
		
		private int _event_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int event_type
		{
			get { return _event_type; }
			set { _event_type = value; }
		}
		
		private int _event_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int event_id
		{
			get { return _event_id; }
			set { _event_id = value; }
		}
		
		/// <summary>
		/// Signed, so under TwosComplement a negative value costs ten bytes on the wire.
		/// </summary>
		private int _end_time = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		
		/// <summary>
		/// A point total of zero is dropped from the message and reads back as zero, the same as a
		/// record with no points field.
		/// </summary>
		private int _point = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int point
		{
			get { return _point; }
			set { _point = value; }
		}
		
		private int _person_sec = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"person_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int person_sec
		{
			get { return _person_sec; }
			set { _person_sec = value; }
		}
		
		private int _union_sec = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"union_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int union_sec
		{
			get { return _union_sec; }
			set { _union_sec = value; }
		}
		/// <summary>
		/// Keeps any tag this class does not declare, such as 8 or above, so the message
		/// round-trips with it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
