/*
 * Protobuf-net reply holding one string at tag 1 and nothing else.
 */
namespace data
{
	/// <summary>
	/// Reply with the new alliance notice.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspChangeUnionNotice")]
	public class CmdRspChangeUnionNotice : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Written as length-prefixed UTF-8. A value equal to the default is not sent, and a
		/// missing tag leaves the default in place.
		/// </summary>
		private string _notice = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
