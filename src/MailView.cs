/*
 * Drives the mail window built from a prefab: Awake finds child widgets by path and subscribes to
 * MailService and MailSession events. Most events only set m_bInvalidate, and Update redraws when
 * it is set, so several events in one frame cost one RefreshView. A read-tab change starts a new
 * MailSession, and ON_SESSION_CHANGE rebinds the list at once. The bottom buttons forward to the
 * session and pass its returned transaction id to ButtonLoading.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MailView : MonoBehaviour
{
	private Button m_pDeleteButton;

	private Button m_pLoadMoreButton;

	private Button m_pReadButton;

	private GameObject m_pBottomPanel;

	private GameObject m_pLoadingPanel;

	private NumPanel m_pInBoxNumPanel;

	private NumPanel m_pNoticeNumPanel;

	private NumPanel m_pReportNumPanel;

	private SendMailPanel m_pSendMailPanel;

	private SimpleTab m_pSimpleTab;

	private SimpleTab m_pTypeSimpleTab;

	private SimpleVList m_pSimpleVList;

	private Text m_pDeleteBtnText;

	private Text m_pNoMessageText;

	private Text m_pReadBtnText;

	private Toggle m_pToggle;

	/// <summary>
	/// Dirty flag set by events and cleared at the start of RefreshView.
	/// </summary>
	private bool m_bInvalidate;

	/// <summary>
	/// Set just before RefreshView flips the toggle itself, so the next OnToggleChange is ignored
	/// instead of changing the selection.
	/// </summary>
	private bool m_bNotSendToggleEvent;

	/// <summary>
	/// Loads the prefab from Resources, instantiates it and returns its MailView component.
	/// </summary>
	public static MailView Create()
	{
		GameObject original = Resources.Load<GameObject>("ui/mail/MailView");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		return gameObject.GetComponent<MailView>();
	}

	private void Awake()
	{
		m_pBottomPanel = this.GetTGameObject("Panel/Panel_Read/Panel/Panel_Bottom");
		m_pLoadingPanel = this.GetTGameObject("Panel/Panel_Read/Panel/Mask/LoadingPanel");
		m_pDeleteBtnText = this.GetTText("Panel/Panel_Read/Panel/Panel_Bottom/Button_Delete/Text");
		m_pDeleteButton = this.GetTButton("Panel/Panel_Read/Panel/Panel_Bottom/Button_Delete");
		m_pInBoxNumPanel = this.GetTUI<NumPanel>("Panel/Panel_Read/Panel_Tab/Button_InBox/Panel_Num");
		m_pLoadMoreButton = this.GetTButton("Panel/Panel_Read/Panel/Mask/List/Button");
		m_pNoMessageText = this.GetTText("Panel/Panel_Read/Panel/Text_NoMessage");
		m_pNoticeNumPanel = this.GetTUI<NumPanel>("Panel/Panel_Read/Panel_Tab/Button_Notice/Panel_Num");
		m_pReadBtnText = this.GetTText("Panel/Panel_Read/Panel/Panel_Bottom/Button_Read/Text");
		m_pReadButton = this.GetTButton("Panel/Panel_Read/Panel/Panel_Bottom/Button_Read");
		m_pReportNumPanel = this.GetTUI<NumPanel>("Panel/Panel_Read/Panel_Tab/Button_Report/Panel_Num");
		m_pSendMailPanel = this.GetTUI<SendMailPanel>("Panel/Panel_Send");
		m_pSimpleTab = this.GetTUI<SimpleTab>("Panel/Panel_Read/Panel_Tab");
		m_pSimpleVList = this.GetTUI<SimpleVList>("Panel/Panel_Read/Panel/Mask/List");
		m_pToggle = this.GetTUI<Toggle>("Panel/Panel_Read/Panel/Panel_Bottom/Toggle");
		m_pTypeSimpleTab = this.GetTUI<SimpleTab>("Panel/Panel_Type");
		m_pSimpleTab.onTabChangeEvent += OnTabChangeEvent;
		m_pTypeSimpleTab.onTabChangeEvent += OnTypeTabChangeEvent;
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_MAIL_INFO_CHANGE", NeedRefreshView);
		TInstanceWithEventDispatcher<MailSession>.GetInstance.AddEventListener(MailSession.ON_SELECT_CHANGE, NeedRefreshView);
		TInstanceWithEventDispatcher<MailSession>.GetInstance.AddEventListener(MailSession.ON_SESSION_CHANGE, OnSessionChange);
	}

	/// <summary>
	/// Switching between the read and send panels only forces a redraw.
	/// </summary>
	private void OnTypeTabChangeEvent(int nIdex)
	{
		m_bInvalidate = true;
	}

	/// <summary>
	/// Tab indexes start at 0 and session types at 1, so tab 0 opens type 1. The loading panel
	/// stays up until OnSessionChange hides it.
	/// </summary>
	private void OnTabChangeEvent(int nIdex)
	{
		TInstanceWithEventDispatcher<MailSession>.GetInstance.CreateSession(nIdex + 1);
		m_pLoadingPanel.SetActive(true);
		m_pNoMessageText.gameObject.SetActive(false);
		m_bInvalidate = true;
	}

	private void NeedRefreshView(TEvent pEvent)
	{
		m_bInvalidate = true;
	}

	private void OnSessionChange(TEvent pEvent)
	{
		// Rebinds the list to the session's MailVO list immediately, without waiting for Update.
		m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(TInstanceWithEventDispatcher<MailSession>.GetInstance.pMailVOList);
		m_pLoadingPanel.SetActive(false);
		if (m_pSimpleVList.dataProvider == null || m_pSimpleVList.dataProvider.Count < 1)
		{
			m_pNoMessageText.gameObject.SetActive(true);
			m_pLoadMoreButton.gameObject.SetActive(false);
		}
		else
		{
			m_pNoMessageText.gameObject.SetActive(false);
			// Load-more is shown only while the server holds mails that are not loaded.
			m_pLoadMoreButton.gameObject.SetActive(!TInstanceWithEventDispatcher<MailSession>.GetInstance.IsLoadALLMessage());
		}
	}

	private void Update()
	{
		if (m_bInvalidate)
		{
			RefreshView();
		}
	}

	private void RefreshView()
	{
		m_bInvalidate = false;
		// Type tab 0 shows the read panel; any other index re-initialises the send panel instead.
		if (m_pTypeSimpleTab.selectedIndex == 0)
		{
			m_pInBoxNumPanel.SetNum(TInstanceWithEventDispatcher<MailService>.GetInstance.GetUnReadMailNumByType(1));
			m_pReportNumPanel.SetNum(TInstanceWithEventDispatcher<MailService>.GetInstance.GetUnReadMailNumByType(2));
			m_pNoticeNumPanel.SetNum(TInstanceWithEventDispatcher<MailService>.GetInstance.GetUnReadMailNumByType(4));
			int nSelectCount = TInstanceWithEventDispatcher<MailSession>.GetInstance.nSelectCount;
			if (nSelectCount > 0)
			{
				// The toggle mirrors whether everything loaded is selected: 3 of 10 turns it off,
				// while select-all counts the server total and so keeps it on.
				if (nSelectCount < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount)
				{
					if (m_pToggle.isOn)
					{
						m_bNotSendToggleEvent = true;
					}
					m_pToggle.isOn = false;
				}
				else
				{
					if (!m_pToggle.isOn)
					{
						m_bNotSendToggleEvent = true;
					}
					m_pToggle.isOn = true;
				}
				m_pDeleteBtnText.text = "(" + TInstanceWithEventDispatcher<MailSession>.GetInstance.nSelectCount + ")";
				m_pReadBtnText.text = "(" + TInstanceWithEventDispatcher<MailSession>.GetInstance.nSelectCount + ")";
				m_pBottomPanel.gameObject.SetActive(true);
			}
			else
			{
				m_pBottomPanel.gameObject.SetActive(false);
			}
		}
		else
		{
			m_pSendMailPanel.Init(OnSendSuccessCallBack);
		}
	}

	private void OnSendSuccessCallBack()
	{
		Alert.Show(null, LM.getText("com@SendMailSuccess"));
		// The panel is initialised again after each successful send.
		m_pSendMailPanel.Init(OnSendSuccessCallBack);
	}

	private void OnDestroy()
	{
		// Removing the listeners stops the session and service from calling into the destroyed
		// view.
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_MAIL_INFO_CHANGE", NeedRefreshView);
		TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveEventListener(MailSession.ON_SELECT_CHANGE, NeedRefreshView);
		TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveEventListener(MailSession.ON_SESSION_CHANGE, OnSessionChange);
	}

	public void OnToggleChange()
	{
		// Skips one change caused by RefreshView; a user change selects all when anything loaded
		// is unselected and clears the selection otherwise.
		if (m_bNotSendToggleEvent)
		{
			m_bNotSendToggleEvent = false;
		}
		else if (TInstanceWithEventDispatcher<MailSession>.GetInstance.nSelectCount < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount)
		{
			TInstanceWithEventDispatcher<MailSession>.GetInstance.SelectALL();
		}
		else
		{
			TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveALL();
		}
	}

	public void OnDeleteBtnClick()
	{
		ButtonLoading.show(TInstanceWithEventDispatcher<MailSession>.GetInstance.DeleteSelected(), m_pDeleteButton, null);
	}

	public void OnReadBtnClick()
	{
		ButtonLoading.show(TInstanceWithEventDispatcher<MailSession>.GetInstance.ReadSelected(), m_pReadButton, null);
	}

	public void OnCloseBtnClick()
	{
		// Clears the selection when the window closes.
		TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveALL();
	}

	public void OnLoadMoreBtnClick()
	{
		ButtonLoading.show(TInstanceWithEventDispatcher<MailSession>.GetInstance.LoadMore(), m_pLoadMoreButton, null);
	}
}
