/*
 * Holds one read-only list of CSUnionSpeedInfo entries as field 1 of a protobuf-net message, with
 * no other members.
 */
namespace data
{
	/// <summary>
	/// Request to help the listed alliance help requests.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionSpeed")]
	public class CmdReqUnionSpeed : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Never null, and decoding appends to it. Each entry is a separate length-prefixed value
		/// under tag byte 0x0A, so an empty list sends nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.CSUnionSpeedInfo> _union_help_inst_list = new global::System.Collections.Generic.List<data.CSUnionSpeedInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"union_help_inst_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.CSUnionSpeedInfo> union_help_inst_list
		{
			get { return _union_help_inst_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
