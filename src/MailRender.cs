/*
 * Draws one mail row in a list and keeps its checkbox in step with MailSession's selection. Awake
 * caches the child widgets and subscribes to selection changes, which redraw the row, and
 * OnDestroy removes that listener. Clicking the row opens the mail view, and the star button asks
 * MailService to save the mail.
 */
using UnityEngine;
using UnityEngine.UI;


public class MailRender : ARender
{
	public Sprite UnReadSprite;
	public Sprite ReadedSprite;
	public Sprite CollectSprite;
	public Sprite UnCollectSprite;

	
	private Button m_pStartButton;
	private Image m_pBGImage;
	private Image m_pStartBtnImage;
	private Text  m_pDateText;
	private Text  m_pDescText;
	private Text  m_pFromText;
	private Text  m_pTitleText;
	private Toggle  m_pToggle;
	private bool m_bNotSendToggleEvent;

	public MailRender ()
	{
	}



	void Awake()
	{
		m_pBGImage = transform.GetComponent<Image>();
		m_pDateText = this.GetTText("Text_Date");
		m_pDescText = this.GetTText("Text_Desc");
		m_pFromText = this.GetTText("Text_Form");
		m_pStartBtnImage = this.GetTImage("Button_Star");
		m_pStartButton = this.GetTButton("Button_Star");
		m_pTitleText = this.GetTText("Text_Title");
		m_pToggle = this.GetTUI<Toggle> ("Toggle");

		// Every row redraws on any selection change; the matching removal in OnDestroy keeps
		// destroyed rows from being called.
		TInstanceWithEventDispatcher<MailSession>.GetInstance.AddEventListener(MailSession.ON_SELECT_CHANGE,NeedRefreshView);
	}

	protected override void onSetData()
	{
		this.refreshView();
		this._needRefreshView = false;
	}

	void OnDestroy()
	{
		TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveEventListener(MailSession.ON_SELECT_CHANGE,NeedRefreshView);
	}
	
	void NeedRefreshView(TEvent pEvent)
	{
		refreshView();
	}
	
	protected override void refreshView()
	{
		MailVO pData = this.data as MailVO;
		if(pData.bIsReaded)
		{
			m_pBGImage.sprite = ReadedSprite;
		}else{
			m_pBGImage.sprite = UnReadSprite;
		}
		if (pData.bIsSaved)
		{
			m_pStartBtnImage.sprite = CollectSprite;
		}
		else{
			m_pStartBtnImage.sprite = UnCollectSprite;
		}

		m_pDateText.text = pData.strDate;
		m_pDescText.text = pData.strMessage;
		// Texts of 20 characters or more are cut to the first 20 and given "...", so a
		// 25-character text shows as 23 characters.
		if(m_pDescText.text.Length>=20)
		{
			m_pDescText.text=m_pDescText.text.Substring(0,20);
			m_pDescText.text+="...";
		}
		m_pFromText.text = pData.strFromName;
		if(m_pFromText.text.Length>=20)
		{
			m_pFromText.text=m_pFromText.text.Substring(0,20);
			m_pFromText.text+="...";
		}
		m_pTitleText.text = pData.strTitle;
		if(m_pTitleText.text.Length>=20)
		{
			m_pTitleText.text=m_pTitleText.text.Substring(0,20);
			m_pTitleText.text+="...";
		}

		bool bIsSelect = TInstanceWithEventDispatcher<MailSession>.GetInstance.IsSelected(pData);
		// The flag is set only when isOn really changes, so OnToggleChanged skips just the change
		// made here and not a later user click.
		if (m_pToggle.isOn != bIsSelect)
		{
			m_bNotSendToggleEvent = true;
			m_pToggle.isOn = bIsSelect;
		}
	}



	public override void onClickRender()
	{
		CreateMailViewData pData = new CreateMailViewData();
		pData.pMailVO = this.data as MailVO;
		pData.pPreView = this.transform.root.gameObject;

		new CreateMailViewHandle().excute(pData);
	}

	/// <summary>
	/// Clears the flag once for a change made by refreshView; any other change reports the mail to
	/// SelectMail.
	/// </summary>
	public void OnToggleChanged()
	{
		if (m_bNotSendToggleEvent)
		{
			m_bNotSendToggleEvent = false;
		}
		else
		{
			TInstanceWithEventDispatcher<MailSession>.GetInstance.SelectMail(this.data as MailVO);
		}
	}

	public void OnSaveBtnClick()
	{
		MailVO pMail = this.data as MailVO;
		// Mail that is already saved does nothing; otherwise the SaveMail result and the button
		// are passed to ButtonLoading.
		if (pMail.bIsSaved)
			return;

		ButtonLoading.show(TInstanceWithEventDispatcher<MailService>.GetInstance.SaveMail(this.data as MailVO), m_pStartButton);
	}
}
