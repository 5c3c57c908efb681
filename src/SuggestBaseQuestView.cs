/*
 * Shows the next suggested base quest in a scrolling notice bar, and fades in or out with the
 * quick-hint panel according to the QuickHint_ShowMission preference. That preference works as a
 * mode: 0 keeps the view hidden, 2 keeps it fully shown, and 1 makes it follow the quick-hint show
 * and hide events with a fade. Each quest update picks the first quest in sort order that the
 * player has neither taken nor completed. A delayed width check then makes the text scroll when it
 * is wider than its panel.
 */
using data;
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using DG.Tweening;
public class SuggestBaseQuestView : MonoBehaviour
{
	private BaseQuestVO m_pSuggestBaseQuesVO;
	private RollNoticeBarScript m_pRollNoticeBarScript;
	
	private Text m_pText;
    void Awake()
	{
		m_pRollNoticeBarScript = this.GetTUI<RollNoticeBarScript> ("Panel/Panel_Text");
		m_pText = this.GetTText("Panel/Panel_Text/Text");
		QuickHintManager.GetInstance.AddEventListener ("ON_SETTING_CHANGE", OnSettingChange);
		QuickHintManager.GetInstance.AddEventListener ("ON_QUICK_HINT_SHOW", OnStatusChange);
		QuickHintManager.GetInstance.AddEventListener ("ON_QUICK_HINT_HIDE", OnStatusChange);
    }
    
    void Start()
    {
		BaseQuestService.GetInstance.AddEventListener ("BASE_QUEST_UPDATE", OnQuestChange);
		// Draws the quest first and then applies the visibility mode, so a hiding mode overrides
		// the quest display.
		OnQuestChange (null);
		OnSettingChange (null);

		//如果第一次设置为隐藏则直接隐藏这个显示
		if (!QuickHintManager.GetInstance.bIsShow && UnityEngine.PlayerPrefs.GetInt ("QuickHint_ShowMission") == 1) {
			
			this.gameObject.SetActive(false);
		}
    }


	void OnEnable()
	{
		CheckWidth (null);
	}

	void OnStatusChange( TEvent pTEvent )
	{
		switch (pTEvent.name) {
		case "ON_QUICK_HINT_SHOW":
		
			if (UnityEngine.PlayerPrefs.GetInt ("QuickHint_ShowMission") == 1) {
			
				// Passing false skips the 1.5 s delay that TweenShow otherwise adds.
				TweenShow (false);
			}
			break;
		case "ON_QUICK_HINT_HIDE":
		
			if (UnityEngine.PlayerPrefs.GetInt ("QuickHint_ShowMission") == 1) {
			
				TweenHide ();
			}
			break;
		}
	}
	
	void OnSettingChange( TEvent pTEvent )
	{
		if (UnityEngine.PlayerPrefs.GetInt ("QuickHint_ShowMission") == 0) {
			this.GetComponent<CanvasGroup>().alpha = 0;
			this.gameObject.SetActive(false);
		} else if (UnityEngine.PlayerPrefs.GetInt ("QuickHint_ShowMission") == 2) {
		
			this.GetComponent<CanvasGroup>().alpha = 1;
			this.gameObject.SetActive(true);
		} else if (QuickHintManager.GetInstance.bIsShow) {

			OnStatusChange(new TEvent(this, "ON_QUICK_HINT_SHOW"));
		} else {

			OnStatusChange(new TEvent(this, "ON_QUICK_HINT_HIDE"));
		}

	}
	void OnQuestChange( TEvent pTEvent )
	{
		// Skips the update while the view is inactive or login data is missing, so a hidden view
		// keeps its last quest.
		if (this.gameObject.activeSelf && LoginService.hasInstance && LoginService.Instance.loginInfo.home_user_data.mission_info != null) {
			
			data.DBMissionData pDBMissionData = LoginService.Instance.loginInfo.home_user_data.mission_info;
			
			List<BaseQuestVO> pSuggestBaseQuesVO = new List<BaseQuestVO> (BaseQuestConfProxy.GetInstance.pDictionary.Values);
			pSuggestBaseQuesVO.Sort ();
			
			// Drops the quests the player has already taken, then the completed ones; the first
			// quest left is the suggestion.
			pSuggestBaseQuesVO.RemoveAll ( delegate (BaseQuestVO pBaseQuestVO) {
				return ! (pDBMissionData.base_got_mission.IndexOf (pBaseQuestVO.nID) == -1);
			});
			pSuggestBaseQuesVO.RemoveAll ( delegate (BaseQuestVO pBaseQuestVO) {
				return ! (pDBMissionData.base_complete_mission.IndexOf (pBaseQuestVO.nID) == -1);
			});
			
			if (pSuggestBaseQuesVO.Count == 0) {
				
				this.gameObject.SetActive (false);
				return;
			}
		
			m_pSuggestBaseQuesVO = pSuggestBaseQuesVO [0];
			
			m_pRollNoticeBarScript.Clear ();
			m_pText.text = m_pSuggestBaseQuesVO.strDesc;
			this.transform.Find ("Panel/Button").gameObject.SetActive( m_pSuggestBaseQuesVO.haveQuickGuide );
			this.transform.Find ("Panel/hint").GetComponent<SuggestQuestHint>().setHaveGuide( m_pSuggestBaseQuesVO.haveQuickGuide );
			DelayCall.call (CheckWidth, 0.15f);
		}
	}

	void CheckWidth( object pObject )
	{
		if (m_pSuggestBaseQuesVO != null) {
		
			float fTextWidth;
			float fPanelTextWidth;
			
			fTextWidth = m_pText.GetComponent<RectTransform>().rect.width;
			fPanelTextWidth = m_pRollNoticeBarScript.GetComponent<RectTransform>().rect.width;
			
			// Only text wider than its panel is handed to the roll bar to scroll; shorter text
			// stays still.
			if( fTextWidth > fPanelTextWidth ) {
				m_pRollNoticeBarScript.AddMessage(m_pSuggestBaseQuesVO.strDesc , false );
			}
		}
	}
    public void jumpToBuild()
    {
		this.transform.Find ("Panel/hint").GetComponent<SuggestQuestHint> ().onClick ();
		GoQuestControler.create (m_pSuggestBaseQuesVO);

		TalkingDataManager.GetInstance.OnSuggestQuestClick (m_pSuggestBaseQuesVO);
	}

	void TweenShow(bool bDelay = true)
	{
		// Activates the view before fading so the tween has a live object; alpha moves from its
		// current value to 1 over 0.65 s.
		this.gameObject.SetActive (true);
		Tweener pTweener = this.GetComponent<CanvasGroup>().DOFade (1, 0.65f);
		if (bDelay) {
			pTweener.SetDelay( 1.5f );
		}
	}
	void TweenHide()
	{
		// The object is deactivated only after the 0.65 s fade finishes, so it stays visible while
		// fading out.
		this.GetComponent<CanvasGroup>().DOFade (0, 0.65f).OnComplete ( () => {
			this.gameObject.SetActive (false);
		});
	}

	void OnDestroy()
	{
		if (QuestService.hasInstance ()) {
			BaseQuestService.GetInstance.RemoveEventListener ("BASE_QUEST_UPDATE", OnQuestChange);
		}
		QuickHintManager.GetInstance.RemoveEventListener ("ON_SETTING_CHANGE", OnSettingChange);
		QuickHintManager.GetInstance.RemoveEventListener ("ON_QUICK_HINT_SHOW", OnStatusChange);
		QuickHintManager.GetInstance.RemoveEventListener ("ON_QUICK_HINT_HIDE", OnStatusChange);
	}
}
