/*
 * Handles the send-mail prompt. Create instantiates the prefab and returns its component, and then
 * one InitView variant links the previous view and fills the panel with a recipient, an alliance
 * or a mail to answer. Every variant passes OnSendSuccess to the panel, so the view destroys
 * itself once a send succeeds.
 */
using UnityEngine;
using UnityEngine.UI;


public class SendMailView : MonoBehaviour
{
	//-----------------------------------
	// 成员变量
	//-----------------------------------
	private SendMailPanel		m_pSendMailPanel;

	//-----------------------------------
	// 实例化
	//----------------------------------
	public static SendMailView Create()
	{
		GameObject pPrefab = Resources.Load<GameObject>("ui/mail/SendMailView");
		GameObject pObject = Object.Instantiate(pPrefab) as GameObject;
		return pObject.GetComponent<SendMailView>();
	}

	//-----------------------------------
	// 初始化
	//-----------------------------------
	public void InitView(GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;

		m_pSendMailPanel.Init(OnSendSuccess);
	}

	public void InitViewWithUserID(int nUserID, GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;

		m_pSendMailPanel.InitViewWithUserID(nUserID, OnSendSuccess);
	}

	public void InitViewWithUserSimpleInfo(data.UserSimpleInfo pUserSimpleInfo, GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;

		m_pSendMailPanel.InitViewWithUserSimpleInfo(pUserSimpleInfo, OnSendSuccess);
	}

	public void InitViewWithAllianceID(int nAllianceID, GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;

		m_pSendMailPanel.InitViewWithAllianceID(nAllianceID, OnSendSuccess);
	}

	public void InitViewWithUnionSimpleInfo(data.UnionSimpleInfo pUnionSimpleInfo, GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;

		m_pSendMailPanel.InitViewWithUnionSimpleInfo(pUnionSimpleInfo, OnSendSuccess);
	}

	public void InitViewWithMessage(MailVO pMailVO, GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;

		m_pSendMailPanel.InitViewWithMessage(pMailVO, OnSendSuccess);
	}
    //--------------------------------
    // Unity方法
    //--------------------------------
    void Awake()
    {
		// Must run before any InitView call; Instantiate in Create triggers Awake on an active
		// prefab, so the panel is found first.
		m_pSendMailPanel	= this.GetTUI<SendMailPanel>("SendMailPanel");
    }

	//--------------------------------
	// 事件响应
	//--------------------------------
	private void OnSendSuccess()
	{
		Destroy(this.gameObject);
	}
	//返回按钮按下
	public void OnBackBtnClick()
	{
		// Asks for confirmation before closing: gameObject is passed to Alert as the parameter,
		// and the first callback destroys it.
		Alert.Show(LM.getText("SendMailView@Alert"), (pParam)=>{
			Destroy(pParam as GameObject);	
		}, null, gameObject , LM.getText("com@Quit"), LM.getText("com@cancelLabel"));
	}
}
