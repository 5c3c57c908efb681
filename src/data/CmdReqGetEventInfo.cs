/*
 * Message naming an event by id and type and carrying seven varint fields, tags 1 to 7, that
 * describe the player and the alliance; protobuf-net handles every read and write. All fields are
 * optional ints, so any left at 0 is omitted and comes back as 0.
 */
namespace data
{
	/// <summary>
	/// Request for the details of an event, with the player's and alliance's standing in it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetEventInfo")]
	public class CmdReqGetEventInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// event_id and event_type sit at tags 1 and 2; changing a tag number would make old and
		/// new peers misread each other's fields.
		/// </summary>
		private int _event_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int event_id
		{
			get { return _event_id; }
			set { _event_id = value; }
		}
		
		private int _event_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int event_type
		{
			get { return _event_type; }
			set { _event_type = value; }
		}
		
		/// <summary>
		/// person_sec and union_sec are plain ints encoded as varints; a negative value is legal
		/// but costs ten bytes on the wire under TwosComplement.
		/// </summary>
		private int _person_sec = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"person_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int person_sec
		{
			get { return _person_sec; }
			set { _person_sec = value; }
		}
		
		/// <summary>
		/// A zero union_id is not sent and the reader sees 0, the same as if the field were never
		/// set.
		/// </summary>
		private int _union_id = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		
		private int _union_level = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int union_level
		{
			get { return _union_level; }
			set { _union_level = value; }
		}
		
		private int _union_sec = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"union_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int union_sec
		{
			get { return _union_sec; }
			set { _union_sec = value; }
		}
		
		/// <summary>
		/// user_level comes last at tag 7; new fields must take unused tags to keep earlier readers
		/// working, since unknown tags are kept in the extension object.
		/// </summary>
		private int _user_level = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int user_level
		{
			get { return _user_level; }
			set { _user_level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
