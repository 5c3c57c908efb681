/// <summary>
/// Chat channels (chat_type): 1 world, as ChatService and BottomChatView read it.
/// </summary>
public enum ChatChannelConfig
{
	CHAT_WORLD = 1
}
