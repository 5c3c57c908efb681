/*
 * Message of three optional fields, guid, pay_type and session at tags 1 to 3, read and written by
 * protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Asks the server to verify a store purchase; session carries the receipt and guid matches the reply.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetBuyResult")]
	public class CmdReqGetBuyResult : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// An empty guid is the default and is left out of the stream, reading back as empty.
		/// </summary>
		private string _guid = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		
		/// <summary>
		/// Varint; 0 is the default and is skipped on write, arriving as 0.
		/// </summary>
		private int _pay_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pay_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pay_type
		{
			get { return _pay_type; }
			set { _pay_type = value; }
		}
		
		/// <summary>
		/// Written length-prefixed as UTF-8; empty is the default and is omitted, so an unset
		/// session reaches the reader as empty.
		/// </summary>
		private string _session = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"session", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string session
		{
			get { return _session; }
			set { _session = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
