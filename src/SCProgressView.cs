/*
 * Main-screen progress list that merges general timers, mass cooldown timers and mass march
 * timers, sorts them by weight and shows two unless expanded. Event handlers only set _invalidate,
 * and Update rebuilds while logged in, so several events in one frame cause one refresh. Each
 * refresh restarts a coroutine that polls non-free build timers every second and invalidates once
 * one turns free. The quick-work panel is shown or hidden from the counts and the expanded state.
 * A static flag plays the slide-in tween only for the first instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/**
 * 主界面进度条界面
 * */

public class SCProgressView : MonoBehaviour
{

    /// <summary>
    /// Dirty flag, set by handlers and by the coroutine, and consumed by Update through
    /// refreshView.
    /// </summary>
    private bool _invalidate;
    private bool _forceHide;
    /// <summary>
    /// Handle of the polling coroutine, kept so a refresh can stop the old coroutine before
    /// starting a new one.
    /// </summary>
    private Coroutine _cor;
    /// <summary>
    /// When true, the list is not trimmed to two rows.
    /// </summary>
    private bool _showMore;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to the last awakened instance.
    /// </summary>
    public static SCProgressView instance;
    /// <summary>
    /// Static, so it outlives instances and the slide-in plays once.
    /// </summary>
    static bool shown = false;

    /// <summary>
    /// Replaced on each refresh and read by checkBecomeFree.
    /// </summary>
    List<ProgressInfo> checkList = new List<ProgressInfo>();

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // Listeners are registered only when login data exists; an object enabled earlier gets no
        // events until it is enabled again.
        if (LoginService.hasInstance && LoginService.Instance.loginInfo != null)
        {
            ProgressService.instance.addEventListener("ON_PROGRESS_UPDATE", onProgressUpdate);
            AllianceHelpService.instance.addEventListener("ON_I_SEND_HELP_REQUIRE", onHelpListChange);
            BattleService.Instance.addEventListener("ON_MY_OUT_ARMY_CHANGE", onOutArmyChange);
            BattleService.Instance.addEventListener("ON_OUT_ARMY_PROGRESS_CHANGE", onOutArmyProgressChange);
            MassService.instance.addEventListener("ON_MASS_UPDATE", onMassUpdate);
            LoginService.Instance.addEventListener("ON_LOGIN_SUCCESS", onLogined);
            AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", onCreateAlliace);
            onProgressUpdate(null);
        }
    }

    void onCreateAlliace(TEvent e)
    {
        _invalidate = true;
    }

    void onLogined(TEvent e)
    {
        _invalidate = true;
    }

    void onOutArmyProgressChange(TEvent e)
    {
        _invalidate = true;
    }

    void onMassUpdate(TEvent e)
    {
        _invalidate = true;
    }

    void onOutArmyChange(TEvent e)
    {
        ArmyInfo info = e.data as ArmyInfo;
        // Builds the "id_inst_id" key, for example id 12 and inst_id 3 give "12_3", and
        // invalidates only when a mass march progress has that param.
        string param = info.show_info.id + "_" + info.show_info.inst_id;
        List<ProgressInfo> list = MassService.instance.getMassMarchProgresses(true, false);
        if (list.Find((p) => p.param == param) != null)
            _invalidate = true;
    }

    void onHelpListChange(TEvent e)
    {
        _invalidate = true;
    }

    void onProgressUpdate(TEvent e)
    {
        _invalidate = true;
    }

    void Update()
    {
        if (_invalidate && LoginService.Instance.loginInfo != null)
        {
            refreshView();
        }
    }

    public bool forceHide
    {
        // Refreshes at once instead of waiting for the next Update.
        set
        {
            _forceHide = value;
            refreshView();
        }
    }

    void refreshView()
    {
        _invalidate = false;
        List<ProgressInfo> list = new List<ProgressInfo>();
        List<ProgressInfo> main = ProgressService.instance.getProgressList();
        List<ProgressInfo> cd = MassService.instance.getMassCDProgresses(true, true);
        List<ProgressInfo> march = MassService.instance.getMassMarchProgresses(true, true);

        main.ForEach((ProgressInfo p) => list.Add(p));
        cd.ForEach((ProgressInfo p) => list.Add(p));
        march.ForEach((ProgressInfo p) => list.Add(p));

        if (_forceHide)
            list = new List<ProgressInfo>();

        // imList is a copy, so trimming it for display leaves list with the full count for the
        // fold and quick-panel checks.
        List<ProgressInfo> imList = new List<ProgressInfo>(list.ToArray());
        checkList = new List<ProgressInfo>();

        for (var i = 0; i < imList.Count; i++)
        {
            var pro = imList[i];
            // Only build timers that are not yet free are polled for becoming free.
            if (pro.type == ProgressType.BuildProgress && !ProgressUpdateManager.getIsFree(pro))
            {
                checkList.Add(pro);
            }
        }

        startCheck();
        imList.Sort(sortFuc);

        if (!_showMore && imList.Count > 2)
        {
            // For example, 5 entries while collapsed become RemoveRange(2, 3), which keeps the top
            // two.
            imList.RemoveRange(2, imList.Count - 2);
        }

        transform.Find("mask/list").GetComponent<SimpleVListForProgress>().dataProvider = DataProviderUtil.getDataProvier(imList);
        transform.Find("mask/list/foldPanel").GetComponent<SwitchVisible>().setVisible(list.Count > 2);
        if (_showMore)
        {
            LM.setText(transform.Find("mask/list/foldPanel/foldBtn/Text").GetComponent<Text>(), "com@fold");
        }
        else
        {
            LM.setText(transform.Find("mask/list/foldPanel/foldBtn/Text").GetComponent<Text>(), "com@unfold");
        }

        if (GetComponent<Canvas>().worldCamera == null)
            GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
        transform.Find("QuickWorkPanel/Panel").gameObject.SetActive(!_forceHide);

        // The quick panel shows when the total is at most two. Since a collapsed list is trimmed
        // to two, it is hidden for more than two only when expanded.
        if (list.Count <= 2)
            transform.Find("QuickWorkPanel").GetComponent<QuickWorkPanel>().show();
        if (imList.Count > 2)
            GetComponentInChildren<QuickWorkPanel>().hide();
    }

    /// <summary>
    /// Priority by weight: free to finish 1000, can ask for help 100, less time left 10. Example: a
    /// free timer (1000) beats a helpable timer ending sooner (110). Equal weights return 0.
    /// </summary>
    int sortFuc(ProgressInfo p1, ProgressInfo p2)
    {
        int weight1 = 0, weight2 = 0;
        // Remaining time is totaltime minus elapsed time minus speedtime. For example, totaltime
        // 600, begin 1000, serverTime 1300 and speedtime 100 give 600 - (300 + 100) = 200.
        int timeOffset1 = (int)p1.totaltime - (LoginService.Instance.serverTime - (int)p1.begin + p1.speedtime);
        int timeOffset2 = (int)p2.totaltime - (LoginService.Instance.serverTime - (int)p2.begin + p2.speedtime);
        // Only the timer with less time left gets 10; equal times add nothing to either.
        if (timeOffset1 < timeOffset2) weight1 += 10;
        else if (timeOffset1 > timeOffset2) weight2 += 10;
        if (canSendHelp(p1)) weight1 += 100;
        if (canSendHelp(p2)) weight2 += 100;
        if (isFree(p1)) weight1 += 1000;
        if (isFree(p2)) weight2 += 1000;

        if (weight1 > weight2) return -1;
        else if (weight1 < weight2) return 1;
        else return 0;
    }

    void startCheck()
    {
        // Stopping the earlier coroutine keeps a single poller running.
        if (_cor != null)
            StopCoroutine(_cor);
        _cor = StartCoroutine(checkBecomeFree());
    }

    IEnumerator checkBecomeFree()
    {
        // Checks every second and stops at the first free entry; the refresh it triggers starts a
        // new poller. An empty checkList just keeps waiting.
        while (true)
        {
            var len = checkList.Count;
            for (var i = 0; i < len; i++)
            {
                if (isFree(checkList[i]))
                {
                    _invalidate = true;
                    yield break;
                }
            }

            yield return new WaitForSeconds(1);
        }
    }

    bool isFree(ProgressInfo pro)
    {
        if (pro == null) return false;
        return pro.type == ProgressType.BuildProgress && ProgressUpdateManager.getIsFree(pro);
    }

    bool canSendHelp(ProgressInfo pro)
    {
        // Without an alliance, no progress can ask for help.
        if (LoginService.Instance.loginInfo.union_data == null)
            return false;
        // Help can be asked only if this user has no help entry of the matching type codes: build
        // 1, 3 or 4, research 2, repair 5, defence repair 6.
        if (pro.type == ProgressType.BuildProgress)
        {
            var listInfo = LoginService.Instance.loginInfo.union_data.help_list;
            return listInfo.Find((p) => { return (p.type == 1 || p.type == 3 || p.type == 4) && p.uin == LoginService.Instance.userID; }) == null;
        }
        else if (pro.type == ProgressType.ReseacheProgress)
        {
            var listInfo = LoginService.Instance.loginInfo.union_data.help_list;
            return listInfo.Find((p) => { return p.type == 2 && p.uin == LoginService.Instance.userID; }) == null;
        }
        else if (pro.type == ProgressType.RepairProgrss)
        {
            var listInfo = LoginService.Instance.loginInfo.union_data.help_list;
            return listInfo.Find((p) => { return p.type == 5 && p.uin == LoginService.Instance.userID; }) == null;
        }
        else if (pro.type == ProgressType.DefenceRepairProgress)
        {
            var listInfo = LoginService.Instance.loginInfo.union_data.help_list;
            return listInfo.Find((p) => { return p.type == 6 && p.uin == LoginService.Instance.userID; }) == null;
        }

        // Other progress types never count as helpable.
        return false;
	}

	public void showMore()
	{
		// Toggles expansion, with the rebuild deferred to Update; expanding hides the quick panel
		// and collapsing shows it.
		_showMore = !_showMore;
		_invalidate = true;
		if (_showMore)
		{
			GetComponentInChildren<QuickWorkPanel>().hide();
		}
		else
		{
			GetComponentInChildren<QuickWorkPanel>().show();
		}
	}

    void OnDestroy()
    {
        instance = null;
        if (ProgressService.hasInstance())
            ProgressService.instance.removeEventListener("ON_PROGRESS_UPDATE", onProgressUpdate);
        if (AllianceHelpService.hasInstance())
            AllianceHelpService.instance.removeEventListener("ON_I_SEND_HELP_REQUIRE", onHelpListChange);
        if (BattleService.hasInstance())
            BattleService.Instance.removeEventListener("ON_MY_OUT_ARMY_CHANGE", onOutArmyChange);
        if (MassService.hasInstance())
            MassService.instance.removeEventListener("ON_MASS_UPDATE", onMassUpdate);
        if (BattleService.hasInstance())
            BattleService.Instance.removeEventListener("ON_OUT_ARMY_PROGRESS_CHANGE", onOutArmyProgressChange);
        if (LoginService.hasInstance)
            LoginService.Instance.removeEventListener("ON_LOGIN_SUCCESS", onLogined);
        if (AllianceCreateAndJoinService.hasIntance())
            AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", onCreateAlliace);
    }

    void OnLevelWasLoaded(int level)
    {
    }

    void Start()
    {
        tweenShow();
    }

    void tweenShow()
    {
        if (shown)
            return;
        shown = true;
        var maskTrans = transform.Find("mask");
        var maskRect = maskTrans.GetComponent<RectTransform>();
        var pos = maskTrans.localPosition;
        // The mask starts shifted left by its own width, then moves back over 0.89 s after a 0.8 s
        // delay with InOutQuad easing.
        maskTrans.localPosition = new Vector3(pos.x - maskRect.sizeDelta.x, pos.y, pos.z);
        var tw = maskTrans.DOLocalMove(pos, 0.89f);
        TweenSettingsExtensions.SetDelay(tw, 0.8f);
        TweenSettingsExtensions.SetEase(tw, Ease.InOutQuad);
    }

}
