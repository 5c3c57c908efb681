/*
 * A protobuf-net message with the accepted player's user_id at tag 1.
 */
namespace data
{
	/// <summary>
	/// Request to accept a player's application to the alliance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqAgreeJoin")]
	public class CmdReqAgreeJoin : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// user_id is a signed int written as a varint; 0 is its default and is not sent.
		/// </summary>
		private int _user_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		/// <summary>
		/// Keeps fields of undeclared tags.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
