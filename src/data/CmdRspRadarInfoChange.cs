/*
 * Pushes the full set of radar warnings now standing as one repeated list of nested records.
 */
namespace data
{
	/// <summary>
	/// Notice of the radar warnings now standing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspRadarInfoChange")]
	public class CmdRspRadarInfoChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Deserialization appends to this list and never replaces it; an empty list and an absent
		/// field look the same, so a reader gets an empty list rather than null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.DBRadarInfo> _radar_info_list = new global::System.Collections.Generic.List<data.DBRadarInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"radar_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.DBRadarInfo> radar_info_list
		{
			get { return _radar_info_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
