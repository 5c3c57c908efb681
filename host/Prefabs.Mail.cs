using UnityEngine;

/// <summary>
/// The chat and mail prefabs' lists (chat lines, the translation languages, the mailbox, a report's
/// resources); the translation-language chooser, a mail or report and the mail writer go back to the
/// view they were opened from.
/// </summary>
public static partial class Prefabs
{
	static partial void mail()
	{
		Cells("ui/chat/ChatView", "root/mask/list", typeof(MyChatRender));
		Cells("ui/setting/translate/ChooseTranslateView", "Mask/List", typeof(ChooseTranslateRender));
		foreach (string view in new[] { "ui/setting/translate/ChooseTranslateView", "ui/mail/MailMessageView", "ui/mail/MailSystemMessageView",
			"ui/mail/CommonReportView", "ui/mail/MissileReportView", "ui/battle/BattleResultView", "ui/mail/SendMailView", "ui/mail/MailPositionSelectView" })
		{
			EngineLoop.AddPrefab(view, prefab => prefab.GetComponent<PreView>().isBack = true);
		}
		Cells("ui/mail/MailView", "Panel/Panel_Read/Panel/Mask/List", typeof(MailRender));
		Cells("ui/mail/MailMessageView", "Panel/Mask/List/Panel_Position", typeof(MailPositionRender));
		Cells("ui/mail/MailPositionSelectView", "Mask/List", typeof(MailPositionSelectRender));
		Cells("ui/mail/CommonReportView", "mask/list/resourcePanel", typeof(ResourcePanelRender));
	}
}
