/*
 * Holds a list of OnceEventInfo messages under tag 1, each written as a nested message.
 * protobuf-net appends to the read-only list when reading, so a reused instance accumulates
 * entries.
 */
namespace data
{
	/// <summary>
	/// The event points kept with the player's or the alliance's data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameEventInfo")]
	public class GameEventInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Entries may share an event_id; nothing here merges them or checks for duplicates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.OnceEventInfo> _event_info = new global::System.Collections.Generic.List<data.OnceEventInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.OnceEventInfo> event_info
		{
			get { return _event_info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
