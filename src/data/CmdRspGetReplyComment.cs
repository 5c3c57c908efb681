/*
 * Combines a count, total_speak_num at tag 1, with the repeated UserSpeakInfo entries at tag 2.
 * The count is a separate field and the code does not derive one from the other, so it can differ
 * from user_speak_info.Count.
 */
namespace data
{
	/// <summary>
	/// Reply with replies between two players' comments.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetReplyComment")]
	public class CmdRspGetReplyComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Written as a plain varint. Zero matches the DefaultValue and is not sent, while a
		/// negative value takes ten bytes on the wire.
		/// </summary>
		private int _total_speak_num = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_speak_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int total_speak_num
		{
			get { return _total_speak_num; }
			set { _total_speak_num = value; }
		}
		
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
