/*
 * A protobuf-net message with the invited player's uin at tag 1.
 */
namespace data
{
	/// <summary>
	/// Request to withdraw an invitation sent to a player.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqCancelInvite")]
	public class CmdReqCancelInvite : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// uin is a signed int sent as a varint. 0, its default, is left out, so a request with no
		/// player set gives an empty message.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
