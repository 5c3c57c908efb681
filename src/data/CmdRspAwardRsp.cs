/*
 * Protobuf-net message with an optional resource change at tag 1 and a repeated list of AwardInfo
 * entries at tag 2.
 */
namespace data
{
	/// <summary>
	/// Award pushed by the server: the resource change and the awarded items.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspAwardRsp")]
	public class CmdRspAwardRsp : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null when tag 1 is not sent.
		/// </summary>
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		
		/// <summary>
		/// Never null, since it is created with the object, so an award with no items decodes to an
		/// empty list. Entries are added in the order they arrive, each with its own tag-2 key.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.AwardInfo> _award_list = new global::System.Collections.Generic.List<data.AwardInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"award_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.AwardInfo> award_list
		{
			get { return _award_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
