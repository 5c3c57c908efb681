/*
 * Message of seven optional fields, tags 1 to 7: the account name, password and type, the
 * phone_type, and the language and two version strings, all read and written by protobuf-net.
 * Strings start empty and ints start at 0, matching their DefaultValue, so any field left unset is
 * omitted from the stream and the reader sees the same initial value.
 */
namespace data
{
	/// <summary>
	/// Login request with the account, device platform, language and client versions.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqLogin")]
	public class CmdReqLogin : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// user_name and password are length-prefixed UTF-8 strings; an empty one is not written at
		/// all.
		/// </summary>
		private string _user_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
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
		/// type and phone_type are varints; 0 is the default and is skipped, so a 0 sent here
		/// arrives exactly as if the field were missing.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _phone_type = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"phone_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int phone_type
		{
			get { return _phone_type; }
			set { _phone_type = value; }
		}
		
		private string _language = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string language
		{
			get { return _language; }
			set { _language = value; }
		}
		
		/// <summary>
		/// source_ver and app_ver are separate fields at tags 6 and 7, so either version can be
		/// sent alone; empty strings are omitted.
		/// </summary>
		private string _source_ver = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source_ver", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string source_ver
		{
			get { return _source_ver; }
			set { _source_ver = value; }
		}
		
		private string _app_ver = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"app_ver", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string app_ver
		{
			get { return _app_ver; }
			set { _app_ver = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
