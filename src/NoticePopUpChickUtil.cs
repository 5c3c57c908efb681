/*
 * Persistent watcher that checks once a second, outside LoginScene, for a logged-in hero above
 * level 2. If today's login gift is already taken, it removes itself. Otherwise, once no ClickMask
 * is running and the tutorial is complete, it opens NoticePopUpView and then removes itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NoticePopUpChickUtil : MonoBehaviour {

	void Awake () 
    {
        // DontDestroyOnLoad lets the polling survive scene changes, including leaving LoginScene.
        DontDestroyOnLoad(this);

        if (m_pCoroutine != null)
        {
            StopCoroutine(m_pCoroutine);
        }
        m_pCoroutine = StartCoroutine(OnCheck());
	}

    Coroutine m_pCoroutine;
    IEnumerator OnCheck()
    {
        while (true)
        {
            if (Application.loadedLevelName != "LoginScene")
            {
                // hero_info is checked for null before hero_id is read; a hero_id of 0 or a base
                // level of 2 or below skips this round.
                if (LoginService.hasInstance && LoginService.Instance.loginInfo.home_user_data.hero_info != null && LoginService.Instance.loginInfo.home_user_data.hero_info.hero_id != 0 &&
                    LoginService.Instance.loginInfo.home_user_data.base_info.level > 2)
                {
                    if (TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.bIsGetTodayGift)
                    {
                        Destroy(this.gameObject);
                        yield break;
                    }

                    if (!ClickMask.running)
                    {
                        if (TutoConfigProxy.hasInstance && TutoConfigProxy.instance.isCompleteTuto)
                        {
                            NoticePopUpView pNoticePopUpView = NoticePopUpView.Create();
                            pNoticePopUpView.InitView();
                            Destroy(this.gameObject);
                        }
                    }
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
    }
}
