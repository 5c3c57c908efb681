/*
 * Bundles everything a login reply sends in one message: a nested CUserData at tag 1, a nested
 * DBUnionData at tag 2, strings at tags 3, 5, 6 and 8, and int flags at tags 4, 7 and 9. Nested
 * messages start null and strings start empty, and every field is written only when it differs
 * from that starting value. So a reply carrying nothing but home_user_data encodes just that one
 * field. Readers must check both nested messages for null before use.
 */
namespace data
{
	/// <summary>
	/// Login reply: the player's whole city data, the alliance data (null when in none), the
	/// account and the server's client and resource versions.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspLogin")]
	public class CmdRspLogin : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Decoded into a new CUserData only when tag 1 is present; otherwise it stays null.
		/// </summary>
		private data.CUserData _home_user_data = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"home_user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.CUserData home_user_data
		{
			get { return _home_user_data; }
			set { _home_user_data = value; }
		}
		
		/// <summary>
		/// Code that reads union_data must handle null, since tag 2 may be absent.
		/// </summary>
		private data.DBUnionData _union_data = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.DBUnionData union_data
		{
			get { return _union_data; }
			set { _union_data = value; }
		}
		
		/// <summary>
		/// A name left at its initial value equals the DefaultValue and is not written.
		/// </summary>
		private string _login_name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"login_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string login_name
		{
			get { return _login_name; }
			set { _login_name = value; }
		}
		
		/// <summary>
		/// A plain int flag; zero is the default and is not sent.
		/// </summary>
		private int _repair_flag = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"repair_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int repair_flag
		{
			get { return _repair_flag; }
			set { _repair_flag = value; }
		}
		
		/// <summary>
		/// client_version and res_version are two separate strings at tags 5 and 6, and this class
		/// does not compare them with anything.
		/// </summary>
		private string _client_version = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"client_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string client_version
		{
			get { return _client_version; }
			set { _client_version = value; }
		}
		
		private string _res_version = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"res_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string res_version
		{
			get { return _res_version; }
			set { _res_version = value; }
		}
		
		/// <summary>
		/// Another int flag, at tag 7; like repair_flag, it reads back as 0 when not sent.
		/// </summary>
		private int _defence_flag = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"defence_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int defence_flag
		{
			get { return _defence_flag; }
			set { _defence_flag = value; }
		}
		
		/// <summary>
		/// Written as a length-prefixed UTF-8 string, like the other strings here.
		/// </summary>
		private string _password = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		
		/// <summary>
		/// The tag 9 type value, an int with no range check here.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Stores unknown fields seen on read so that re-encoding keeps them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
