/*
 * Returns the resource change caused by sending resources, wrapped in one optional nested message.
 */
namespace data
{
	/// <summary>
	/// Reply to sending resources with the resulting resource change.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUnionSourceHelp")]
	public class CmdRspUnionSourceHelp : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Stays null when field 1 is missing; the same SourceChangeInfo type also appears in the
		/// progress, training, item and VIP replies.
		/// </summary>
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
