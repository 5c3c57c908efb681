/*
 * Carries the server's answer when a progress is stopped, as a protobuf-net message with two
 * optional nested messages. Either may be absent on the wire, and then the property stays null
 * after reading, so handlers must check both before use.
 */
namespace data
{
	/// <summary>
	/// Reply to stopping a progress: the removed progress and the resource change.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspProgressStop")]
	public class CmdRspProgressStop : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Stays null unless field 1 arrives; field numbers, not property names, identify data on
		/// the wire.
		/// </summary>
		private data.ProgressInfo _del_progress = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"del_progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ProgressInfo del_progress
		{
			get { return _del_progress; }
			set { _del_progress = value; }
		}
		
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		/// <summary>
		/// Holds fields with unknown numbers; it is created only when asked for with
		/// createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
