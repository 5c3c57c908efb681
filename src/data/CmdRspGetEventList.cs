/*
 * Holds a repeated EventBaseInfo list under tag 1 as the whole body of the reply, and that list is
 * never null.
 */
namespace data
{
	/// <summary>
	/// Reply with the events of the server.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetEventList")]
	public class CmdRspGetEventList : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Readonly, so the list instance lives as long as the message; deserialization adds
		/// decoded entries to it, one per tag 1 record.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.EventBaseInfo> _event_base_info = new global::System.Collections.Generic.List<data.EventBaseInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"event_base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.EventBaseInfo> event_base_info
		{
			get { return _event_base_info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
