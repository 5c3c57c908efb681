/*
 * Shows one mail from a player and lets the user page through mails, save, delete or reply. Create
 * instantiates the prefab, InitView stores the mail and listens for session changes, and the next
 * Update draws the view through the m_bInvalidate flag, so several session changes within one
 * frame cost a single refresh. Paging either reuses this view or asks CreateMailViewHandle for
 * another kind of view, handing this object over as the one to close; the new view's LateUpdate
 * then destroys it. The position list is filled from the mail's map marks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using data;

public class MailMessageView:MonoBehaviour
{
	public Sprite CollectImage;
	public Sprite UnCollectImage;
    
	//发送到的坐标面板
	private GameObject m_pPositionPanel;
	
	private Button m_pBeforeButton;
	private Button m_pNextButton;
	private Button m_pSaveButton;
	private GameObject m_pCloseView;
	//发件人头像
	private Image m_pIconImage;
    private Image m_pSaveBtnImage;
	private MailVO m_pMailVO;
	private Text m_pDateText;
	private Text m_pMessageText;
	private Text m_pNameFrameText;
	private Text m_pNameText;
	private Text m_pTitleText;
	private SimpleVList m_pPositionSimpleVList;
	private bool m_bInvalidate;
	private bool m_bIsDestroyed;

	public MailMessageView ()
	{
	}
	
	public static MailMessageView Create ()
	{
		GameObject pPrefab = Resources.Load<GameObject> ("ui/mail/MailMessageView");
		GameObject pGameObject = UnityEngine.Object.Instantiate (pPrefab) as GameObject;
		return pGameObject.GetComponent<MailMessageView> ();
	}
	
	/// <summary>
	/// Nothing is drawn until this runs, because only this method and OnSessionChange set
	/// m_bInvalidate, and the session listener is registered here. pPreView goes to the PreView
	/// component, and pCloseView is destroyed in the next LateUpdate.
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

    /// <summary>
    /// Child controls are found by fixed hierarchy paths, and the save button's Image and Button
    /// share one node. If a prefab node is renamed, Find returns null and the GetComponent call
    /// throws.
    /// </summary>
    private void Awake ()
    {
        this.m_pBeforeButton = base.transform.Find("ViewTopUI/Button_Up").GetComponent<Button> ();
        this.m_pDateText = base.transform.Find ("Panel/Panel_Top/Text_Date").GetComponent<Text> ();
        this.m_pIconImage = base.transform.Find ("Panel/Mask/List/Panel_Message/Image").GetComponent<Image> ();
        this.m_pMessageText = base.transform.Find ("Panel/Mask/List/Panel_Message/Text_Message").GetComponent<Text> ();
        this.m_pNameFrameText = base.transform.Find ("ViewTopUI/nameTxt").GetComponent<Text> ();
        this.m_pNameText = base.transform.Find ("Panel/Mask/List/Panel_Message/Text_Name").GetComponent<Text> ();
        this.m_pNextButton = base.transform.Find ("ViewTopUI/Button_Down").GetComponent<Button> ();
        this.m_pPositionPanel = this.GetTGameObject ("Panel/Mask/List/Panel_Position");
        this.m_pSaveBtnImage = base.transform.Find ("Panel/Panel_Top/Button_Save").GetComponent<Image> ();
        this.m_pSaveButton = base.transform.Find ("Panel/Panel_Top/Button_Save").GetComponent<Button> ();
        this.m_pTitleText = base.transform.Find ("Panel/Panel_Top/Text_Title").GetComponent<Text> ();
        this.m_pPositionSimpleVList = this.GetTUI<SimpleVList> ("Panel/Mask/List/Panel_Position");
    }

    private void Update ()
	{
		if (this.m_bInvalidate) {
			this.RefreshView ();
		}
	}

	/// <summary>
	/// Destroys the view being replaced 0.085 seconds later, once this view has had an Update in
	/// which to draw. Nulling the field stops the destroy from being scheduled again every frame.
	/// </summary>
	private void LateUpdate ()
	{
		if (this.m_pCloseView != null) {
			UnityEngine.Object.Destroy (this.m_pCloseView, 0.085f);
			this.m_pCloseView = null;
		}
	}

	/// <summary>
	/// Clears the flag first and marks an unread mail as read through MailService. It then sets
	/// paging from the 1-based nIndex against the session's nLoadCount: at nIndex 1 of 5, Before is
	/// disabled and the header reads "1/5"; at 5 of 5, Next is disabled.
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

        this.m_pTitleText.text = this.m_pMailVO.strTitle;
		this.m_pMessageText.text = this.m_pMailVO.strMessage;
		this.m_pNameText.text = this.m_pMailVO.strFromName;
		this.m_pDateText.text = this.m_pMailVO.strDate;
		this.m_pNameFrameText.text = this.m_pMailVO.nIndex + "/" + TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount;
		// Without pUserSimpleInfo the icon keeps the sprite it already had, which after paging is
		// the previous mail's.
		if (this.m_pMailVO.pUserSimpleInfo != null) {
			this.m_pIconImage.sprite = TResources.loadSprite ("icon/head/" + this.m_pMailVO.pUserSimpleInfo.user_pic, "png");
		}
		// The position panel is shown only when the mail carries at least one map mark, and the
		// list gets a fresh data provider on every refresh.
		if (this.m_pMailVO.pMapMarkVOList != null && this.m_pMailVO.pMapMarkVOList.Count > 0) {
			this.m_pPositionPanel.SetActive (true);
			this.m_pPositionSimpleVList.dataProvider = DataProviderUtil.getDataProvier (this.m_pMailVO.pMapMarkVOList);
		} else {
			this.m_pPositionPanel.SetActive (false);
		}
	}

	/// <summary>
	/// Unregisters the session listener added in InitView and the delete listener that
	/// OnDeleteBtnClick may have added.
	/// </summary>
	private void OnDestroy ()
	{
		this.m_bIsDestroyed = true;
		TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveEventListener ("ON_SESSION_CHANGE", new Action<TEvent> (this.OnSessionChange));
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener ("ON_DELETE_MAIL_SUCCESS", new Action<TEvent> (this.OnDeleteMailSuccess));
	}
    
    #region 按钮
	//关闭邮件
	public void OnBackBtnClick ()
	{
		UnityEngine.Object.Destroy (base.gameObject);
	}
	
	/// <summary>
	/// Moves to the next 1-based index. The guard uses the same bound that sets whether the Next
	/// button can be pressed.
	/// </summary>
	public void OnNextBtnClick ()
	{
        if (this.m_pMailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount) {
			this.ChangeMailVO (TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex (this.m_pMailVO.nIndex + 1));
		}
	}
	
	/// <summary>
	/// Moves back one index. Index 1 is the first mail, so nothing happens there.
	/// </summary>
	public void OnBeforeBtnClick ()
	{
        if (this.m_pMailVO.nIndex > 1) {
			this.ChangeMailVO (TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex (this.m_pMailVO.nIndex - 1));
		}
	}

	/// <summary>
	/// Stays in this view for a mail that has a sender and an nType other than 3. Otherwise
	/// CreateMailViewHandle builds the matching view and receives this object as pCloseView,
	/// together with the same PreView target, so the new view destroys this one in its LateUpdate.
	/// </summary>
	private void ChangeMailVO (MailVO pMailVO)
	{
		if (pMailVO.nUID_From != 0 && pMailVO.nType != 3) {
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
        // The result of SaveMail is passed to ButtonLoading along with the save button. The
        // collect sprite changes only on a later RefreshView.
        ButtonLoading.show (TInstanceWithEventDispatcher<MailService>.GetInstance.SaveMail (this.m_pMailVO), this.m_pSaveButton, null);
	}
	
	/// <summary>
	/// Listens for the delete result before sending the request, then closes the view at once;
	/// OnDestroy removes that listener again.
	/// </summary>
	public void OnDeleteBtnClick ()
	{
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener ("ON_DELETE_MAIL_SUCCESS", new Action<TEvent> (this.OnDeleteMailSuccess));
		TInstanceWithEventDispatcher<MailService>.GetInstance.DeleteMail (this.m_pMailVO);
		UnityEngine.Object.Destroy (base.gameObject);
	}
	
	/// <summary>
	/// Closes the view only when the response's type matches this mail's nType and its index list
	/// contains this mail's nInstID.
	/// </summary>
	private void OnDeleteMailSuccess (TEvent pEvent)
	{
		CmdRspDelMail data = pEvent.data as CmdRspDelMail;
		if (data.type == this.m_pMailVO.nType && data.index.IndexOf (this.m_pMailVO.nInstID) != -1) {
			UnityEngine.Object.Destroy (base.gameObject);
		}
	}
	
	public void OnIgnoreBtnClick ()
	{
        GameHint.show (LM.getText ("功能未开放!"), null, 0f, true);
	}
	
	public void OnReplyBtnClick ()
	{
        // Opens a SendMailView for the reply, passing this mail and this view object.
        SendMailView.Create().InitViewWithMessage(this.m_pMailVO, base.gameObject);
    }
    #endregion
}
