/*
 * Protobuf-net message whose only content is a repeated int field 1, exposed as a list that always
 * exists.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionComplexInfo")]
	public class CmdReqUnionComplexInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly with a getter only, so protobuf-net fills this instance by adding to it, and
		/// decoding into an object that already has entries appends to them. Without IsPacked, each
		/// element is written with its own key.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _union_id_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"union_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> union_id_list
		{
			get { return _union_id_list; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
