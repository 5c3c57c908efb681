/*
 * Carries the uin at tag 1 and a repeated UserSpeakInfo list at tag 2, sharing that entry type
 * with CmdRspGetReplyComment.
 */
namespace data
{
	/// <summary>
	/// Reply with the comments left on a player.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetUserComment")]
	public class CmdRspGetUserComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A value of 0 is the default, so it is not written and reads back as 0.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		
		/// <summary>
		/// Entries keep the order in which they were added or decoded, and an empty list sends no
		/// tag 2 records.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.UserSpeakInfo> _user_speak_info = new global::System.Collections.Generic.List<data.UserSpeakInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"user_speak_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.UserSpeakInfo> user_speak_info
		{
			get { return _user_speak_info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
