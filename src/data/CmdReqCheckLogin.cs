/*
 * Message with six fields: tags 1 to 3 describe the account to switch to, and tags 4 to 6 repeat
 * the same three for the account saved on the device, each pair in matching order. protobuf-net
 * reads and writes them through the attributed properties, and every field is optional, so the
 * reader fills any missing one from its initializer.
 */
namespace data
{
	/// <summary>
	/// Request to switch to another account: the new login plus the one currently saved on the device.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqCheckLogin")]
	public class CmdReqCheckLogin : global::ProtoBuf.IExtensible
	{
		
		private string _login_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string login_name
		{
			get { return _login_name; }
			set { _login_name = value; }
		}
		
		private string _password = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		
		/// <summary>
		/// Varint-encoded; 0 is the default and is skipped on write.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// The old_ fields mirror login_name, password and type but sit at their own tags, so a
		/// reader keeps the two accounts apart by tag and not by order.
		/// </summary>
		private string _old_password = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"old_password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string old_password
		{
			get { return _old_password; }
			set { _old_password = value; }
		}
		
		private string _old_user_name = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"old_user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string old_user_name
		{
			get { return _old_user_name; }
			set { _old_user_name = value; }
		}
		
		/// <summary>
		/// Like type, a zero value is neither sent nor distinguishable from an absent one.
		/// </summary>
		private int _old_type = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"old_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int old_type
		{
			get { return _old_type; }
			set { _old_type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
