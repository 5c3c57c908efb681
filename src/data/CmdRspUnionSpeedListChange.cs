/*
 * Pushes changed alliance help requests as a repeated list of UnionSpeedChangeInfo entries.
 */
namespace data
{
	/// <summary>
	/// Push of changed alliance help requests.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUnionSpeedListChange")]
	public class CmdRspUnionSpeedListChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Preset and get-only, so never null; entries are appended in wire order, and a push with
		/// no changes reads back as an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.UnionSpeedChangeInfo> _change_info_list = new global::System.Collections.Generic.List<data.UnionSpeedChangeInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"change_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.UnionSpeedChangeInfo> change_info_list
		{
			get { return _change_info_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
