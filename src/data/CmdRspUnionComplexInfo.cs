/*
 * Message wrapping a repeated field 1 whose entries are data.UnionComplexInfo messages.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUnionComplexInfo")]
	public class CmdRspUnionComplexInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Always non-null and get-only; protobuf-net adds decoded entries in arrival order and
		/// appends when an instance is reused. Each entry is a separate length-prefixed record
		/// keyed as field 1.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.UnionComplexInfo> _union_complex_info_list = new global::System.Collections.Generic.List<data.UnionComplexInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"union_complex_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.UnionComplexInfo> union_complex_info_list
		{
			get { return _union_complex_info_list; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
