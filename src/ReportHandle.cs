/// <summary>
/// Command that fetches a mail's description from MailService and opens the matching report view
/// for it. excute stores the request data, registers success and failure listeners, then sends the
/// request. Whichever handler fires first removes both listeners, so one reply is handled per
/// request.
/// </summary>
public class ReportHandle : ACommand {
	private CreateMailViewData pCreateMailViewData;
	
	public override void excute(object param = null)
	{
		// A null param, or one that is not CreateMailViewData, ends the command without a request.
		if (param == null) {
			return;
		}
		// The data is kept in a field because the reply handlers need the mail, previous view and
		// close object later.
		pCreateMailViewData=param as CreateMailViewData;
		if (pCreateMailViewData == null) {
			return;
		}
		
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_GET_MAIL_DESC_INFO_SUCCESS",reciveMailDesc);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_GET_MAIL_DESC_INFO_FAIL",reqFail);
		TInstanceWithEventDispatcher<MailService>.GetInstance.GetMailDescInfo (pCreateMailViewData.pMailVO);
	}	

	private void reciveMailDesc(TEvent e)
	{
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_GET_MAIL_DESC_INFO_SUCCESS",reciveMailDesc);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_GET_MAIL_DESC_INFO_FAIL",reqFail);
		data.MailDesc desc = e.data as data.MailDesc;
		// desc.type picks the view. Type 1 opens BattleResultView with 1, and 7 and 11 open it
		// with 2. Type 2 opens MissileReportView, and 3 to 6 and any other type open
		// CommonReportView.
		switch (desc.type) {
		case 1:
			BattleResultView.create ().initView (pCreateMailViewData.pMailVO, desc,1,pCreateMailViewData.pPreView,pCreateMailViewData.pCloseView);
			break;
		case 2:
			MissileReportView.create().initView (pCreateMailViewData.pMailVO, desc,pCreateMailViewData.pPreView,pCreateMailViewData.pCloseView);
			break;
		case 3:
		case 4:
		case 5:
		case 6:
			CommonReportView.create().initView (pCreateMailViewData.pMailVO, desc,pCreateMailViewData.pPreView,pCreateMailViewData.pCloseView);
			break;
		case 7:
			BattleResultView.create().initView (pCreateMailViewData.pMailVO, desc,2,pCreateMailViewData.pPreView,pCreateMailViewData.pCloseView);
			break;
		case 11:
			BattleResultView.create ().initView (pCreateMailViewData.pMailVO, desc,2,pCreateMailViewData.pPreView,pCreateMailViewData.pCloseView);
			break;
		default:
			CommonReportView.create().initView (pCreateMailViewData.pMailVO, desc,pCreateMailViewData.pPreView,pCreateMailViewData.pCloseView);
			break;
		}
	}
	
	
	private void reqFail(TEvent e)
	{
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_GET_MAIL_DESC_INFO_SUCCESS",reciveMailDesc);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_GET_MAIL_DESC_INFO_FAIL",reqFail);
		// A failure only shows a localized alert and opens no view.
		Alert.Show(null, LM.getText("com@GetMailSimpleInfoFail"), null, string.Empty);
	}
}
