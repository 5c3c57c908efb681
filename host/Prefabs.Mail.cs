using UnityEngine;

/// <summary>
/// The chat and mail prefabs' lists (chat lines, the translation languages, the mailbox); the
/// translation-language chooser goes back to the settings it was opened from.
/// </summary>
public static partial class Prefabs
{
	static partial void mail()
	{
		Cells("ui/chat/ChatView", "root/mask/list", typeof(MyChatRender));
		Cells("ui/setting/translate/ChooseTranslateView", "Mask/List", typeof(ChooseTranslateRender));
		EngineLoop.AddPrefab("ui/setting/translate/ChooseTranslateView", prefab => prefab.GetComponent<PreView>().isBack = true);
		Cells("ui/mail/MailView", "Panel/Panel_Read/Panel/Mask/List", typeof(MailRender));
	}
}
