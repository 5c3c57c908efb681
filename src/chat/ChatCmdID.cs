namespace chat
{
	/// <summary>
	/// Command ids of the chat socket; the number is also sent as the header's frame_command.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ChatCmdID")]
	public enum ChatCmdID
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ReqChatBegin", Value=0)]
		ReqChatBegin = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqChat", Value=1)]
		ReqChat = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"RspChat", Value=2)]
		RspChat = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqChatSay", Value=3)]
		ReqChatSay = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"RspNoticeChat", Value=4)]
		RspNoticeChat = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqHeart", Value=5)]
		ReqHeart = 5,
	}
	
}
