/// <summary>
/// The chat and mail prefabs' lists: chat lines, the mailbox.
/// </summary>
public static partial class Prefabs
{
	static partial void mail()
	{
		Cells("ui/chat/ChatView", "root/mask/list", typeof(MyChatRender));
		Cells("ui/mail/MailView", "Panel/Panel_Read/Panel/Mask/List", typeof(MailRender));
	}
}
