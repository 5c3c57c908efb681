/*
 * Drives the prize box widget in the building scene. It shows a countdown until the next reward
 * can be claimed, holds the box animation still while waiting and plays it once the wait is over.
 * Reward data comes from the login info, and both PrizeBoxService's PRIZE_BOX event and OnEnable
 * reload it and restart two coroutines: one ticks the countdown each second and one watches for a
 * change of day. Setting data schedules refreshView, which picks the waiting or ready state and
 * then applies visibility.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PrizeBox : MonoBehaviour {
    /// <summary>
    /// Reward state copied from the login info; last_get_time plus cost_time gives the server time
    /// at which the next prize is ready.
    /// </summary>
    private data.DBReward _data;
    private Coroutine _overdayCor;
    private Coroutine _cor;
    /// <summary>
    /// Padding digit and separator that getTimeStr uses to build mm:ss text.
    /// </summary>
    private string str1 = "0";
    private string str2 = ":";
    public Sprite cdSprite;

    public Sprite awardSprite;

    private bool _visible = true;

    public data.DBReward data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            // Cancelling first merges several assignments made within 0.015 s into a single
            // refreshView, so setting data twice in one frame refreshes only once.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    void Start()
    {
        // Without login info there is no reward data, so no listener is registered.
        if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null) //主界面
        {
            return;
        }


        PrizeBoxService.instance.addEventListener(PrizeBoxService.PRIZE_BOX, refreshPrizeBox);

        // Loads the current data and runs OnEnable at once instead of waiting for the first event.
        refreshPrizeBox(null);
    }

	void OnEnable () 
    {
        if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null) //主界面
        {
            return;
        }

        if(Application.loadedLevelName == "BuildingScene")
        {
            data = LoginService.Instance.loginInfo.home_user_data.reward_info as data.DBReward;

            // Stopping the old coroutines before starting new ones means a repeated OnEnable
            // (refreshPrizeBox also calls it) does not leave two countdowns or two day checks
            // running.
            if (_overdayCor != null)
            {
                StopCoroutine(_overdayCor);
            }

            _overdayCor = StartCoroutine(checkOverDay());

            if (_cor != null)
            {
                StopCoroutine(_cor);
            }

            _cor = StartCoroutine(updateProgress());

        }
        else
        {
            // Outside BuildingScene the widget hides itself; OnLevelWasLoaded turns it back on
            // when that scene loads.
            gameObject.SetActive(false);
        }
	}

    /// <summary>
    /// Checks once a second whether the reward's begin_time falls on a different day from the
    /// server time. When it does, it asks the server for fresh reward info and then waits 30 s, so
    /// the request is not sent again every second while the reply is pending. The reply fires
    /// PRIZE_BOX and comes back through refreshPrizeBox.
    /// </summary>
    IEnumerator checkOverDay()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (LoginService.Instance.loginInfo == null)
            {
                continue;
            }
            int begin = DateUtil.getSpanDay((int)LoginService.Instance.loginInfo.home_user_data.reward_info.begin_time);
            int stime = DateUtil.getSpanDay(LoginService.Instance.serverTime);
            if (begin != stime)
            {
                PrizeBoxService.instance.reqPrizeOverDay();
                yield return new WaitForSeconds(30);
            }
        }
    }

    /// <summary>
    /// Handler for PRIZE_BOX. The event payload is ignored and the data is read again from the
    /// login info, which PrizeBoxService has already replaced.
    /// </summary>
    private void refreshPrizeBox(TEvent e)
    {
        if (LoginService.Instance.loginInfo != null)
        {
            data = LoginService.Instance.loginInfo.home_user_data.reward_info as data.DBReward;
        }
        OnEnable();
    }

    public void OnClick()
    {
        PrizeDialogView.create();
    }

    void OnLevelWasLoaded(int level)
    {
        gameObject.SetActive(Application.loadedLevelName == "BuildingScene");
    }

	void refreshView()
    {
        if (LoginService.Instance.loginInfo == null)
        {
            return;
        }
        // Time is still left, so the countdown text is shown and the box animation is held on
        // frame 0 of its current state at speed 0. Example: last_get_time 1000, cost_time 60 and
        // serverTime 1030 leave 30.
        if ((int)data.last_get_time + data.cost_time - LoginService.Instance.serverTime > 0)
        {
            transform.FindChild("Txt").gameObject.SetActive(true);
            var stateHash = transform.Find("PrizeBoxImg").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash;
            transform.Find("PrizeBoxImg").GetComponent<Animator>().Play(stateHash, 0, 0);
            transform.Find("PrizeBoxImg").GetComponent<Animator>().speed = 0;
        }
        
        // The wait is over: the animation plays, the text reads 00:00 and the countdown text is
        // hidden.
        if ((int)data.last_get_time + data.cost_time - LoginService.Instance.serverTime <= 0)
        {
            timeOver();
            transform.FindChild("Txt/Text").GetComponent<Text>().text = getTimeStr(0);
            transform.Find("Txt").gameObject.SetActive(false);
        }
        refreshVisible();
    }

    /// <summary>
    /// Formats seconds as mm:ss. Hours and days are split off and taken out of the minute count, so
    /// only the minutes within the hour appear. For s = 3725: m = 62, sec = 5, h = 1, then m = 2,
    /// giving "02:05".
    /// </summary>
    private string getTimeStr(int s)
    {
        string str = string.Empty;
        int m = (int)Mathf.Floor(s / 60);
        int sec = s - m * 60;
        int h =(int)Mathf.Floor(m/60);
        int d = (int)Mathf.Floor(h / 24);
        h = h - d * 24;
        m = m  - (h * 60) - (d * 24 * 60);

        if (m < 10)
        {
            str = str + str1;
        }
        str = str + m + str2;
        if (sec < 10)
        {
            str = str + str1;
        }
        str = str + sec;
        return str;
    }

    void refreshVisible()
    {
        
        // The box is hidden once haveGetAllToday is true, which is also the case while not logged
        // in, or when the scene is not BuildingScene.
        if (PrizeBoxService.instance.haveGetAllToday || Application.loadedLevelName != "BuildingScene")
        {
            visible = false;
        }
        else
        {
            visible = true;
        }
    }

    /// <summary>
    /// Setting this toggles the box image. When the box is shown and the wait has already passed,
    /// the countdown text is hidden as well.
    /// </summary>
    bool visible
    {
        get
        {
            return _visible;
        }
        set
        {
            _visible = value;
            transform.Find("PrizeBoxImg").gameObject.SetActive(_visible);

            if (_visible && data.cost_time <= LoginService.Instance.serverTime - (int)data.last_get_time)
            {
                transform.FindChild("Txt").gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        // Checks hasInstance so that teardown does not create the service through the lazy getter
        // just to unregister from it.
        if (PrizeBoxService.hasInstance())
        {
            PrizeBoxService.instance.removeEventListener(PrizeBoxService.PRIZE_BOX, refreshPrizeBox);
        }
    }

    /// <summary>
    /// Counts down once a second and applies the frozen animation again on each tick. While login
    /// info is missing it only waits. leftTime is clamped at 0; at 0 the box switches to its ready
    /// state and the loop ends, so a new countdown needs another OnEnable.
    /// </summary>
    IEnumerator updateProgress()
    {
        while(true)
        {
            if (LoginService.Instance.loginInfo == null)
            {
                yield return new WaitForSeconds(1);
                continue;
            }
            var stateHash = transform.Find("PrizeBoxImg").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash;
            transform.Find("PrizeBoxImg").GetComponent<Animator>().Play(stateHash, 0, 0);
            transform.Find("PrizeBoxImg").GetComponent<Animator>().speed = 0;
            int leftTime = data.cost_time - (LoginService.Instance.serverTime - (int)data.last_get_time);

            if (leftTime < 0)
            {
                leftTime = 0;
            }
            
            transform.FindChild("Txt/Text").GetComponent<Text>().text = getTimeStr(leftTime);

            if (leftTime <= 0)
            {
                timeOver();
                transform.FindChild("Txt/Text").GetComponent<Text>().text = getTimeStr(0);
                transform.Find("Txt").gameObject.SetActive(false);
                break;
            }
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// Restarts the current animation state from frame 0 at normal speed, undoing the freeze used
    /// during the countdown.
    /// </summary>
    public void timeOver()
    {
        var stateHash = transform.Find("PrizeBoxImg").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash;
        transform.Find("PrizeBoxImg").GetComponent<Animator>().Play(stateHash, 0, 0);
        transform.Find("PrizeBoxImg").GetComponent<Animator>().speed = 1;
    }

}
