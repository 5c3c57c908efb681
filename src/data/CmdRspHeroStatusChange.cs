/*
 * Describes a hero status as an int status at tag 1, an optional Position prision_pos at tag 2,
 * the prison_user int at tag 3, status_last_time at tag 4 and an unsigned status_time at tag 5.
 * All fields are optional: the ints are varints omitted at zero and the position is omitted while
 * null, so a reader has to treat 0 and null as not sent.
 */
namespace data
{
	/// <summary>
	/// Notice that the hero's status changed (for example taken prisoner).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspHeroStatusChange")]
	public class CmdRspHeroStatusChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A raw int with no range check; no mapping to meanings is kept in this class.
		/// </summary>
		private int _status = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		
		/// <summary>
		/// The only reference-typed field, so check it for null before reading its members.
		/// </summary>
		private data.Position _prision_pos = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"prision_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.Position prision_pos
		{
			get { return _prision_pos; }
			set { _prision_pos = value; }
		}
		
		private int _prison_user = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"prison_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int prison_user
		{
			get { return _prison_user; }
			set { _prison_user = value; }
		}
		
		/// <summary>
		/// A signed int, while status_time below is unsigned, so the two cannot be compared or
		/// subtracted without a cast.
		/// </summary>
		private int _status_last_time = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status_last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int status_last_time
		{
			get { return _status_last_time; }
			set { _status_last_time = value; }
		}
		
		/// <summary>
		/// A uint varint at tag 5; values above int.MaxValue still encode, in five bytes.
		/// </summary>
		private uint _status_time = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint status_time
		{
			get { return _status_time; }
			set { _status_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
