/*
 * Protobuf-net reply holding a login name at tag 1, an int type at tag 2 and a password string at
 * tag 3.
 */
namespace data
{
	/// <summary>
	/// Reply to an account change; type echoes the request (2 = password changed).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspChangeAccoutInfo")]
	public class CmdRspChangeAccoutInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Strings are written as length-prefixed UTF-8, and one equal to the default is skipped.
		/// </summary>
		private string _login_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string login_name
		{
			get { return _login_name; }
			set { _login_name = value; }
		}
		
		/// <summary>
		/// Tag 2 is the int here, while CmdRspCheckLogin puts the password at tag 2, so each class
		/// reads the other's bytes wrongly.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Encoded like login_name, as a length-prefixed string at tag 3.
		/// </summary>
		private string _password = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
