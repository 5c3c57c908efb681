/*
 * Wraps one EventInfo message under tag 1, so a single event's data travels as one reply.
 */
namespace data
{
	/// <summary>
	/// Reply with the details of one event.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetEventInfo")]
	public class CmdRspGetEventInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null by default and skipped on write while null, so a reply sent with no event decodes
		/// with this still null.
		/// </summary>
		private data.EventInfo _event_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.EventInfo event_info
		{
			get { return _event_info; }
			set { _event_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
