/// <summary>
/// Opens the view that suits a CreateMailViewData: a mail with a sender goes to MailMessageView,
/// and a sender-less mail picks its view by message type. A null parameter or one of another type
/// is ignored.
/// </summary>
public class CreateMailViewHandle : ACommand
{
	public CreateMailViewHandle ()
	{
	}

	public override void excute(object param = null)
	{
		if (param == null)
			return;

		CreateMailViewData pData = param as CreateMailViewData;
		if( pData == null )
			return ;

		// A zero sender reads pMessageVO, so it must be set. Message types other than 1, 2 and 3
		// open nothing.
		if(pData.pMailVO.nUID_From == 0)
		{
			switch(pData.pMailVO.pMessageVO.nType)
			{
			case 1:
				MailSystemMessageView.Create().InitView(pData.pMailVO,pData.pPreView,pData.pCloseView);
				break;
			case 2:
				new ReportHandle().excute(pData);
				break;
			case 3:
				MailSystemMessageView.Create().InitView(pData.pMailVO,pData.pPreView,pData.pCloseView);
				break;
			}
		}
		else
			MailMessageView.Create().InitView(pData.pMailVO,pData.pPreView,pData.pCloseView);
	}
}

public class CreateMailViewData
{
	public UnityEngine.GameObject pCloseView;
	public MailVO pMailVO;
	public UnityEngine.GameObject pPreView;
	public CreateMailViewData ()
	{
	}
}
