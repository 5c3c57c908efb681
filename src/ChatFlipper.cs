/**
 * 称底部聊天栏点击跳转类
 * */
public class ChatFlipper : ViewFlipper
{
    /// <summary>
    /// Opens chat only while the chat socket exists and is connected; the new view starts on this
    /// flipper's current tab.
    /// </summary>
    internal override void onClick()
    {
        if (!SocketWrapperChat.hasInstance || !SocketWrapperChat.Instance.isConnected)
        {
            return;
        }

        ChatView chat = ChatView.create();
        chat.tabDex = this.currentRenderDex;
        chat.bottomChatView = this;
    }
}
