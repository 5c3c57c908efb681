/*
 * Pairs a user id with a level as fields 1 and 2 of a protobuf-net message; both are varints and
 * are left out while zero.
 */
namespace data
{
	/// <summary>
	/// Request to change a member's rank in the alliance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionChangeLevel")]
	public class CmdReqUnionChangeLevel : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; user = 150 encodes as 08 96 01.
		/// </summary>
		private int _user = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int user
		{
			get { return _user; }
			set { _user = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10; level = 0 is not sent, so the receiver sees the same bytes as when level
		/// was never set.
		/// </summary>
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
