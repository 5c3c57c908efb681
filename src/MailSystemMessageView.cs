/*
 * Shows a system mail whose body comes from a configured message template, filling the template's
 * '#' placeholders from the mail's parameter list. It follows the same lifecycle as the player
 * mail view: InitView sets the mail and a dirty flag, Update redraws once per change, and
 * LateUpdate destroys the view being replaced. Paging stays here for sender-less mails whose nType
 * is not 3 and otherwise hands off to CreateMailViewHandle. Save and delete go through
 * MailService.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using data;

public class MailSystemMessageView:MonoBehaviour
{
	public Sprite CollectImage;
	public Sprite UnCollectImage;

	private Button m_pBeforeButton;
	private Button m_pNextButton;
	private Button m_pSaveButton;
	private GameObject m_pCloseView;
	private Image m_pSaveBtnImage;
	private MailVO m_pMailVO;
	private Text m_pDateText;
	private Text m_pFromText;
	private Text m_pMessageText;
	private Text m_pNameFrameText;
	private Text m_pTitleText;
	private bool m_bInvalidate;

	public MailSystemMessageView ()
	{
	}
	
	public static MailSystemMessageView Create ()
	{
		GameObject pPrefab = Resources.Load<GameObject> ("ui/mail/MailSystemMessageView");
		GameObject pGameObject = UnityEngine.Object.Instantiate (pPrefab) as GameObject;
		return pGameObject.GetComponent<MailSystemMessageView> ();
	}
	
	private void Awake ()
	{
		this.m_pBeforeButton = base.transform.Find ("ViewTopUI/Button_Up").GetComponent<Button> ();
		this.m_pDateText = base.transform.Find ("Panel/Panel_Top/Text_Date").GetComponent<Text> ();
		this.m_pFromText = base.transform.Find ("Panel/Panel_Top/Text_From").GetComponent<Text> ();
		this.m_pMessageText = base.transform.Find ("Panel/Panel_Message/Text_Message").GetComponent<Text> ();
		this.m_pNameFrameText = base.transform.Find ("ViewTopUI/nameTxt").GetComponent<Text> ();
		this.m_pNextButton = base.transform.Find ("ViewTopUI/Button_Down").GetComponent<Button> ();
		this.m_pSaveBtnImage = base.transform.Find ("Panel/Panel_Top/Button_Save").GetComponent<Image> ();
		this.m_pSaveButton = base.transform.Find ("Panel/Panel_Top/Button_Save").GetComponent<Button> ();
		this.m_pTitleText = base.transform.Find ("Panel/Panel_Top/Text_Title").GetComponent<Text> ();
	}
	
	/// <summary>
	/// pPreView is stored on the PreView component so that ChangeMailVO can pass it on during a
	/// handoff. pCloseView is destroyed in the next LateUpdate.
	/// </summary>
	public void InitView (MailVO pMailVO, GameObject pPreView = null, GameObject pCloseView = null)
	{
		this.m_pMailVO = pMailVO;
		base.transform.GetComponent<PreView> ().preView = pPreView;
		this.m_pCloseView = pCloseView;
		this.m_bInvalidate = true;
        TInstanceWithEventDispatcher<MailSession>.GetInstance.AddEventListener ("ON_SESSION_CHANGE", new Action<TEvent> (this.OnSessionChange));
	}

    private void OnSessionChange (TEvent pEvent)
	{
		this.m_bInvalidate = true;
	}
	
	private void Update ()
	{
		if (this.m_bInvalidate) {
			this.RefreshView ();
		}
	}

	private void LateUpdate ()
	{
		if (this.m_pCloseView != null) {
			UnityEngine.Object.Destroy (this.m_pCloseView, 0.085f);
			this.m_pCloseView = null;
		}
	}
	/// <summary>
	/// Unlike the player view, the sender goes into Text_From, and there is no icon or position
	/// list. Paging follows the same rule of a 1-based nIndex against nLoadCount.
	/// </summary>
	private void RefreshView ()
	{
		this.m_bInvalidate = false;
		if (!this.m_pMailVO.bIsReaded) {
			TInstanceWithEventDispatcher<MailService>.GetInstance.ReadMail (this.m_pMailVO);
		}
		if (this.m_pMailVO.nIndex > 1) {
			this.m_pBeforeButton.interactable = true;
		} else {
			this.m_pBeforeButton.interactable = false;
		}
		if (this.m_pMailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount) {
			this.m_pNextButton.interactable = true;
		} else {
			this.m_pNextButton.interactable = false;
		}
		if (this.m_pMailVO.bIsSaved) {
			this.m_pSaveBtnImage.sprite = this.CollectImage;
		} else {
			this.m_pSaveBtnImage.sprite = this.UnCollectImage;
		}
		this.m_pFromText.text = this.m_pMailVO.strFromName;
		this.m_pDateText.text = this.m_pMailVO.strDate;
		this.m_pTitleText.text = this.m_pMailVO.strTitle;
		this.m_pNameFrameText.text = this.m_pMailVO.nIndex + "/" + TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount;
         // The body is built from the message template rather than strMessage, so pMessageVO must
         // be set.
         string tInfo = m_pMailVO.pMessageVO.strInfo;

        int tIndex = tInfo.IndexOf('#');//邮件第一处替换的坐标索引
        while (tIndex != -1)
        {
            // Only the one character after '#' is read, so indexes above 9 cannot be addressed; a
            // '#' that does not start a complete placeholder is skipped.
            if (!MailVO.IsPlaceholderAt(tInfo, tIndex))
            {
                tIndex = tInfo.IndexOf('#', tIndex + 1);
                continue;
            }
            // The character after '#' is parsed as the parameter index, so a placeholder whose
            // second character is 1 selects the second entry of pParamList.
            int tParamIndex = int.Parse(Encoding.ASCII.GetString(new byte[] { (byte)tInfo[tIndex + 1] }));//邮件第一处替换选择                
            // An index past the end of the list stops all substitution, leaving this placeholder
            // and every later one in the text as written.
            if (m_pMailVO.pParamList.Count - 1 < tParamIndex)
            {
                break;
            }
            // Each placeholder is filled in turn, and the search resumes after the inserted value.
            string tParam = m_pMailVO.pParamList[tParamIndex] ?? "";
            // Three characters starting at the '#' are replaced, and a null parameter inserts
            // nothing. Example: with a placeholder at index 3 and the parameter "Tom", the result
            // is the text before index 3, then "Tom", then the text from the old index 6. The next
            // search starts at index 6, so a '#' inside "Tom" is never read as a placeholder.
            tInfo = tInfo.Substring(0, tIndex) + tParam + tInfo.Substring(tIndex + 3);
            tIndex = tInfo.IndexOf('#', tIndex + tParam.Length);
        }

        this.m_pMessageText.text = tInfo;
    }
	
	private void OnDestroy ()
	{
		TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveEventListener ("ON_SESSION_CHANGE", new Action<TEvent> (this.OnSessionChange));
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener ("ON_DELETE_MAIL_SUCCESS", new Action<TEvent> (this.OnDeleteMailSuccess));
    }
	
	public void OnBackBtnClick ()
	{
        UnityEngine.Object.Destroy (base.gameObject);
	}
	
	public void OnNextBtnClick ()
	{
        if (this.m_pMailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount) {
			this.ChangeMailVO (TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex (this.m_pMailVO.nIndex + 1));
		}
	}
	
	public void OnBeforeBtnClick ()
	{
        if (this.m_pMailVO.nIndex > 1) {
			this.ChangeMailVO (TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex (this.m_pMailVO.nIndex - 1));
		}
	}
	
	/// <summary>
	/// Stays in this view only for another sender-less mail whose nType is not 3. Any other mail is
	/// rebuilt by CreateMailViewHandle, which closes this view through pCloseView.
	/// </summary>
	private void ChangeMailVO (MailVO pMailVO)
	{
		if (pMailVO.nUID_From == 0 && pMailVO.nType != 3) {
			this.m_pMailVO = pMailVO;
			this.RefreshView ();
		} else {
			CreateMailViewData pData = new CreateMailViewData ();
			pData.pCloseView = base.gameObject;
			pData.pMailVO = pMailVO;
			pData.pPreView = base.transform.GetComponent<PreView> ().preView;
			new CreateMailViewHandle ().excute (pData);
		}
	}
	
	public void OnSaveBtnClick ()
	{
        ButtonLoading.show (TInstanceWithEventDispatcher<MailService>.GetInstance.SaveMail (this.m_pMailVO), this.m_pSaveButton, null);
	}
	
	/// <summary>
	/// Registers for the delete result, sends the request and closes the view immediately;
	/// OnDestroy then unregisters both listeners.
	/// </summary>
	public void OnDeleteBtnClick ()
	{
        TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_DELETE_MAIL_SUCCESS", new Action<TEvent>(this.OnDeleteMailSuccess));
        TInstanceWithEventDispatcher<MailService>.GetInstance.DeleteMail(this.m_pMailVO);
        UnityEngine.Object.Destroy(base.gameObject);
	}
	
	/// <summary>
	/// Destroys the view when the response type equals this mail's nType and the response's index
	/// list contains nInstID.
	/// </summary>
	private void OnDeleteMailSuccess (TEvent pEvent)
	{
        CmdRspDelMail tData = pEvent.data as CmdRspDelMail;
		if (tData.type == this.m_pMailVO.nType && tData.index.IndexOf (this.m_pMailVO.nInstID) != -1) {
			UnityEngine.Object.Destroy (base.gameObject);
		}
	}
}
