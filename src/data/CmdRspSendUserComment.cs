/*
 * Echoes back a comment left on a player, pairing the target player's id with the comment as a
 * nested message.
 */
namespace data
{
	/// <summary>
	/// Reply with the comment left on a player.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspSendUserComment")]
	public class CmdRspSendUserComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Varint id of the player commented on; zero, the default, is not written and reads back
		/// as 0.
		/// </summary>
		private int _to_uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"to_uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int to_uin
		{
			get { return _to_uin; }
			set { _to_uin = value; }
		}
		
		/// <summary>
		/// Field 2; null when omitted, whether or not to_uin was sent.
		/// </summary>
		private data.UserSpeakInfo _user_speak_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_speak_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.UserSpeakInfo user_speak_info
		{
			get { return _user_speak_info; }
			set { _user_speak_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
