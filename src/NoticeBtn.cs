/*
 * Shows this button only in BuildingScene and animates its image until today's login gift is
 * claimed, refreshing on enable and on the gift service's success or failure events.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticeBtn : MonoBehaviour
{
	Animator m_pAnimator;

	void Awake()
	{
		m_pAnimator = this.GetTUI<Animator>("Image");
		// Registered in Awake and removed in OnDestroy, so updates still arrive while the object
		// is inactive.
		TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_FAIL", RefreshView);
		TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_SUCCESS", RefreshView);
	}

	void OnEnable()
	{
		if (Application.loadedLevelName == "BuildingScene")
		{
			RefreshView(null);
		}
		else
		{
			// OnLevelWasLoaded reactivates it when BuildingScene loads.
			gameObject.SetActive(false);
		}
	}

	void OnDestroy()
	{
		TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_FAIL", RefreshView);
		TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_SUCCESS", RefreshView);
	}

	void RefreshView(TEvent pTEvent)
	{
		if (TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.bIsGetTodayGift)
		{
			// Speed zero halts the animation once the gift is taken.
			m_pAnimator.speed = 0f;
			m_pAnimator.Play(0);
		}
		else
		{
			m_pAnimator.speed = 1f;
			m_pAnimator.Play(0);
		}
	}

	void OnLevelWasLoaded(int level)
	{
		gameObject.SetActive(Application.loadedLevelName == "BuildingScene");
	}

	public void OnBtnClick()
	{
		NoticePopUpView.Create().InitView();
	}

}
