/*
 * Protobuf-net notice carrying one string, desc, at tag 1.
 */
namespace data
{
	/// <summary>
	/// Notice of a fight, its report as text.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspFight")]
	public class CmdRspFight : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Length-prefixed UTF-8 with no size limit set in this class; a missing tag leaves the
		/// default.
		/// </summary>
		private string _desc = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
