/*
 * Holds a repeated list of UnionSimpleInfo messages under tag 1, one entry per alliance in the
 * reply.
 */
namespace data
{
	/// <summary>
	/// Reply with the short info of the asked alliances.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetUnionSimpleInfo")]
	public class CmdRspGetUnionSimpleInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The list exists from construction, so code reading a decoded reply can iterate it
		/// without a null check even when nothing was sent.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.UnionSimpleInfo> _union_simple_info_list = new global::System.Collections.Generic.List<data.UnionSimpleInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"union_simple_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.UnionSimpleInfo> union_simple_info_list
		{
			get { return _union_simple_info_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
