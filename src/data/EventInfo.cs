/*
 * Carries the full description of one event for protobuf-net, nesting the alliance and player
 * parts as UnionEventInfo and PersonEventInfo messages under tags 4 and 7. Scalar fields are
 * omitted from the output at their zero default, and nested messages are omitted while null. The
 * three int lists are not marked packed, so each element is written under its own tag.
 */
namespace data
{
	/// <summary>
	/// Details of one event: difficulty, how points are earned, the player's and the alliance's
	/// sections and prizes, and the servers it is fought against.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventInfo")]
	public class EventInfo : global::ProtoBuf.IExtensible
	{
		
		private int _diff_type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diff_type
		{
			get { return _diff_type; }
			set { _diff_type = value; }
		}
		
		/// <summary>
		/// There is no setter: protobuf-net fills the list in place, appending each element it
		/// reads, so reading into an object that already holds values adds to them rather than
		/// replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _point_type = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"point_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> point_type
		{
			get { return _point_type; }
		}
		
		/// <summary>
		/// Nothing in this class ties its length to point_type's, so code that reads the two side
		/// by side must check both counts.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _point_ratio = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"point_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> point_ratio
		{
			get { return _point_ratio; }
		}
		
		/// <summary>
		/// Stays null when tag 4 is absent from the message, so readers must check it before use.
		/// </summary>
		private data.UnionEventInfo _union_event_info = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"union_event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.UnionEventInfo union_event_info
		{
			get { return _union_event_info; }
			set { _union_event_info = value; }
		}
		
		private int _event_id = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int event_id
		{
			get { return _event_id; }
			set { _event_id = value; }
		}
		
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Null unless tag 7 is present, as with union_event_info.
		/// </summary>
		private data.PersonEventInfo _person_event_info = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"person_event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.PersonEventInfo person_event_info
		{
			get { return _person_event_info; }
			set { _person_event_info = value; }
		}
		
		/// <summary>
		/// As with the other lists, an empty VSServer writes nothing and reads back empty, never
		/// null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _VSServer = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(8, Name=@"VSServer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> VSServer
		{
			get { return _VSServer; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
