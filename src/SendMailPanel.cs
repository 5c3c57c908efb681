/*
 * Mail compose panel. Each Init variant sets how the recipient is given: a typed name, a user id
 * or info, an alliance id or info, or a reply to a MailVO that also fills the quoted text and
 * title and locks the title. Every variant clears the inputs and marks the view dirty, so the next
 * Update applies whether the name and title can be edited. OnSendBtnClick checks that the
 * recipient is confirmed and the message is not empty, and asks for confirmation when the title is
 * empty. SendMail then builds a MailVO that includes the positions chosen in
 * MailPositionSelectSession and waits for a success or fail event. Awake must run before any Init
 * call because the Init methods use the components it finds.
 */
using UnityEngine;
using UnityEngine.UI;
using data;


public class SendMailPanel : MonoBehaviour
{
    /// <summary>
    /// Optional inspector reference; when it is left empty, m_pSendButton stays null when passed to
    /// ButtonLoading.
    /// </summary>
    public Button SendButton;

    /// <summary>
    /// Invoked only on a successful send; every Init variant replaces it, and null means no
    /// callback.
    /// </summary>
    private System.Action m_hSendSuccessCallBack;

    private Button m_pSendButton;

    private GameObject m_pInPutNamePanel;
    private GameObject m_pReplyPanel;
    private GameObject m_pShowNamePanel;

    private InputField m_pMessageInputField;
    private InputField m_pNameInputField;
    private InputField m_pTitleInputField;

    private MailNameRender m_pMailNameRender;
    private Text m_pReplyText;

    /// <summary>
    /// Set by every Init variant and consumed by RefreshView on the next Update.
    /// </summary>
    private bool m_bInvalidate;
    private bool m_bNameEditable;  
    private bool m_bTitleEditable;  

    /// <summary>
    /// Typed-name mode: the input panel is shown, and the recipient is set later by OnNameInputEnd.
    /// </summary>
    public void Init(System.Action hSendSuccessCallBack = null)
    {
        m_hSendSuccessCallBack = hSendSuccessCallBack;
        m_pInPutNamePanel.SetActive(true);
        m_pReplyPanel.SetActive(false);
        m_pShowNamePanel.SetActive(false);
        m_bInvalidate = true;
        m_bNameEditable = true;
        m_bTitleEditable = true;

        m_pMessageInputField.text = string.Empty;
        m_pNameInputField.text = string.Empty;
        m_pReplyText.text = string.Empty;
        m_pTitleInputField.text = string.Empty;

    }

    public void InitViewWithUserID(int nUserID, System.Action hSendSuccessCallBack = null)
    {
        m_hSendSuccessCallBack = hSendSuccessCallBack;
        m_pInPutNamePanel.SetActive(false);
        m_pReplyPanel.SetActive(false);
        m_pShowNamePanel.SetActive(true);
        m_bInvalidate = true;
        m_bNameEditable = false;
        m_bTitleEditable = true;
        // Assigning the id starts the user lookup inside MailNameRender.
        m_pMailNameRender.nUserID = nUserID;


        m_pMessageInputField.text = string.Empty;
        m_pNameInputField.text = string.Empty;
        m_pReplyText.text = string.Empty;
        m_pTitleInputField.text = string.Empty;
    }

    public void InitViewWithUserSimpleInfo(UserSimpleInfo pUserSimpleInfo, System.Action hSendSuccessCallBack = null)
    {
        m_hSendSuccessCallBack = hSendSuccessCallBack;
        m_pInPutNamePanel.SetActive(false);
        m_pReplyPanel.SetActive(false);
        m_pShowNamePanel.SetActive(true);
        m_bInvalidate = true;
        m_bNameEditable = false;
        m_bTitleEditable = true;
        m_pMailNameRender.pUserSimpleInfo = pUserSimpleInfo;

        m_pMessageInputField.text = string.Empty;
        m_pNameInputField.text = string.Empty;
        m_pReplyText.text = string.Empty;
        m_pTitleInputField.text = string.Empty;
    }

    public void InitViewWithAllianceID(int nAllianceID, System.Action hSendSuccessCallBack = null)
    {
        m_hSendSuccessCallBack = hSendSuccessCallBack;
        m_pInPutNamePanel.SetActive(false);
        m_pReplyPanel.SetActive(false);
        m_pShowNamePanel.SetActive(true);
        m_bInvalidate = true;
        m_bNameEditable = false;
        m_bTitleEditable = true;
        m_pMailNameRender.nAllianceID = nAllianceID;

        m_pMessageInputField.text = string.Empty;
        m_pNameInputField.text = string.Empty;
        m_pReplyText.text = string.Empty;
        m_pTitleInputField.text = string.Empty;
    }

    public void InitViewWithUnionSimpleInfo(UnionSimpleInfo pUnionSimpleInfo, System.Action hSendSuccessCallBack = null)
    {
        m_hSendSuccessCallBack = hSendSuccessCallBack;
        m_pInPutNamePanel.SetActive(false);
        m_pReplyPanel.SetActive(false);
        m_pShowNamePanel.SetActive(true);
        m_bInvalidate = true;
        m_bNameEditable = false;
        m_bTitleEditable = true;
        m_pMailNameRender.pUnionSimpleInfo = pUnionSimpleInfo;

        m_pMessageInputField.text = string.Empty;
        m_pNameInputField.text = string.Empty;
        m_pReplyText.text = string.Empty;
        m_pTitleInputField.text = string.Empty;
    }

    public void InitViewWithMessage(MailVO pMailVO, System.Action hSendSuccessCallBack = null)
    {
        m_hSendSuccessCallBack = hSendSuccessCallBack;
        m_pInPutNamePanel.SetActive(false);
        m_pReplyPanel.SetActive(true);
        m_pShowNamePanel.SetActive(true); 
        m_bInvalidate = true;
        m_bNameEditable = false;
        m_bTitleEditable = false;
        // The sender info attached to the mail is used when present; otherwise the sender id is
        // looked up.
        if (pMailVO.pUserSimpleInfo != null)
        {
            m_pMailNameRender.pUserSimpleInfo = pMailVO.pUserSimpleInfo;
        }
        else
        {
            m_pMailNameRender.nUserID = pMailVO.nUID_From;
        }


        m_pMessageInputField.text = string.Empty;
        m_pNameInputField.text = string.Empty;
        // The reply text is the localized header built from the date and sender name (empty when
        // no info is attached), followed by the original message.
        m_pReplyText.text = LM.getText("com@ReplyMessage", pMailVO.strDate, pMailVO.pUserSimpleInfo != null ? pMailVO.pUserSimpleInfo.name : string.Empty) + pMailVO.strMessage;
        m_pTitleInputField.text = LM.getText("com@ReplyTitle") + pMailVO.strTitle;
    }

    void Awake()
    {
        if(SendButton != null)
        {
            m_pSendButton = SendButton;
        }

        m_pInPutNamePanel = this.GetTGameObject("Panel_To/Panel_InPutName");
        m_pMailNameRender = this.GetTUI<MailNameRender>("Panel_To/Panel_ShowName/MailNameRender");
        m_pMessageInputField = this.GetTInputField("Panel_Message/Panel_Message/InputField");
        m_pNameInputField = this.GetTInputField("Panel_To/Panel_InPutName/InputField_Name");
        m_pReplyPanel = this.GetTGameObject("Panel_Message/Panel_Reply");
        m_pReplyText = this.GetTText("Panel_Message/Panel_Reply/Text");
        m_pShowNamePanel = this.GetTGameObject("Panel_To/Panel_ShowName");
        m_pTitleInputField = this.GetTInputField("Panel_Title/InputField");
        // Initialized here and disposed in OnDestroy, so the chosen positions last only as long as
        // this panel.
        TInstance<MailPositionSelectSession>.GetInstance.Initialize();
    }

    void Update ()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    void RefreshView()
    {
        m_bInvalidate = false;
        m_pNameInputField.interactable = m_bNameEditable;
        m_pTitleInputField.interactable = m_bTitleEditable;
    }

    void OnDestroy()
    {
        TInstance<MailPositionSelectSession>.GetInstance.Dispose();
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SEND_MAIL_SUCCESS", OnSendMailSuccess);
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SEND_MAIL_FAIL", OnSendMailFail);
    }

    public void OnNameInputEnd()
    {
        // Empty input keeps the panel in input mode and sends no name check.
        if (m_pNameInputField.text == string.Empty)
            return;
        m_pInPutNamePanel.SetActive(false);
        m_pShowNamePanel.SetActive(true);
        // Assigning the name starts the name check in MailNameRender.
        m_pMailNameRender.strUserName = m_pNameInputField.text;
    }

    public void OnEditNameBtnClick()
    {
        // Works only in typed-name mode and when the input panel is hidden; the current name is
        // put back for editing.
        if (m_bNameEditable && !m_pInPutNamePanel.activeSelf)
        {
            m_pNameInputField.text = m_pMailNameRender.strUserName;
            m_pInPutNamePanel.SetActive(true);
            m_pShowNamePanel.SetActive(false);
        }
    }

    public void OnSendPositionBtnClick()
    {
        var pMailPositionSelectView = MailPositionSelectView.Create();
        // The panel's root object is passed as the previous view.
        pMailPositionSelectView.InitView(transform.root.gameObject);
    }

    public void OnSendBtnClick()
    {
        //检查数据
        if(!m_pMailNameRender.bIsSatisfy)
        {
            Alert.Show(null, LM.getText("com@MailInvalidateUser"));
            return;
        }

        if(m_pMessageInputField.text == string.Empty)
        {
            Alert.Show(null, LM.getText("com@MailInvalidateMessage"));
            return;
        }

        if(m_pTitleInputField.text == string.Empty)
        {
            // The lambda passed to Alert.Show is what calls SendMail; this method returns without
            // sending.
            Alert.Show(LM.getText("com@MailInvalidateTitle"), (pParam) =>
            {
                SendMail();
            }, null, null, LM.getText("AllianceReviewSendView@Button"), LM.getText("com@cancelLabel"));
            return;
        }

        SendMail();
    }

    void SendMail()
    {
        var bIsUnion = false;
        var pMailVO = new MailVO();
        // The union info is checked first, so it takes precedence when both info objects are set.
        if(m_pMailNameRender.bIsSatisfy)
        {
            if (m_pMailNameRender.pUnionSimpleInfo != null)
            {
                bIsUnion = true;
                pMailVO.nUID_To = m_pMailNameRender.pUnionSimpleInfo.union_id;
            }
            else
            {
                bIsUnion = false;
                if (m_pMailNameRender.pUserSimpleInfo != null)
                {
                    pMailVO.nUID_To = m_pMailNameRender.pUserSimpleInfo.uin;
                }
                else
                {
                    // After a confirmed name check neither info object is set, so the id from the
                    // check response is used.
                    pMailVO.nUID_To = m_pMailNameRender.nUserID;
                }
            }
        }

        // The sender is the logged-in user's uin.
        pMailVO.nUID_From = LoginService.Instance.loginInfo.home_user_data.base_info.uin;
        pMailVO.strMessage = m_pMessageInputField.text;
        pMailVO.strTitle = m_pTitleInputField.text;
        pMailVO.pMapMarkVOList = TInstance<MailPositionSelectSession>.GetInstance.GetALLMapMarkVO();
        // Listeners are added on each send, and whichever result event arrives removes both.
        TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_SEND_MAIL_SUCCESS", OnSendMailSuccess);
        TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_SEND_MAIL_FAIL", OnSendMailFail);
        // The value returned by MailService.SendMail is passed to ButtonLoading together with the
        // send button.
        ButtonLoading.show(TInstanceWithEventDispatcher<MailService>.GetInstance.SendMail(pMailVO, bIsUnion), m_pSendButton);

    }

    void OnSendMailSuccess(TEvent pEvent)
    {
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SEND_MAIL_SUCCESS", OnSendMailSuccess);
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SEND_MAIL_FAIL", OnSendMailFail);
        if(m_hSendSuccessCallBack != null)
        {
            // The caller's callback is run only here, after a successful send.
            m_hSendSuccessCallBack(); 
        }
    }

    void OnSendMailFail(TEvent pEvent)
    {
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SEND_MAIL_SUCCESS", OnSendMailSuccess);
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SEND_MAIL_FAIL", OnSendMailFail);
        // A failed send only shows an alert; the panel stays open with its inputs intact.
        Alert.Show(null, LM.getText("com@SendMailFail"));
    }
}
