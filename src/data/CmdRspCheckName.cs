/*
 * Protobuf-net reply with four scalar fields: type at tag 1, the checked name at tag 2, flag at
 * tag 3 and user_id at tag 4.
 */
namespace data
{
	/// <summary>
	/// Reply to a name check; flag 1 means the name is free, user_id names the player holding it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspCheckName")]
	public class CmdRspCheckName : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Read by tag 1; any int is accepted, and no range is checked in this class.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// 0 is the default and is never written, so a reply without tag 3 and one with flag 0
		/// decode to the same value.
		/// </summary>
		private int _flag = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		
		/// <summary>
		/// Likewise 0 when not sent, so a user_id of 0 looks the same as no user_id.
		/// </summary>
		private int _user_id = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
