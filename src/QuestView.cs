/*
 * Unity view for the daily, union or VIP quest list, created from a prefab and fed a QuestTypeVO
 * through data. Setting data, a quest update or a VIP info change only raises a dirty flag. Update
 * then redraws once, rebuilding the sorted list and the progress and VIP score panels. Three
 * coroutines tick once a second: the round countdown, current quest progress and the VIP score
 * countdown. Listeners added in Start are removed in OnDestroy, and the view destroys itself when
 * a union view has no union or a VIP view loses its VIP level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;

public class QuestView : MonoBehaviour {
    QuestTypeVO _data;

    IEnumerator _updateProgress;

    IEnumerator _updateVip;

    IEnumerator _updateCDRound;

    Text _timeTxt;

    Slider _timeSlider;

    /// <summary>
    /// Score at which the VIP bar counts as full; the bar shows vipSocre divided by this.
    /// </summary>
    int maxVipScore = 1000;

    public static QuestView create() {
        GameObject prefab = Resources.Load<GameObject>("ui/building/quest/QuestView");
        // The caller must set data on the returned component before its Start runs, because Start
        // reads data.questKind.
        GameObject go = (GameObject) Instantiate(prefab);
        return go.GetComponent<QuestView>();
    }

    public QuestTypeVO data {
        get {
            return _data;
        }
        set {
            // Only flags a redraw; the work waits for the next Update, so several changes in one
            // frame cost one refresh.
            _data = value;
            _invalidate = true;
        }
    }

    /// <summary>
    /// Coroutine enumerators are made here so refreshView can stop and restart them.
    /// </summary>
    void Start() {
        _updateProgress = updateProgress();
        _updateVip = updateVIPScoreProgress();
        // Only the round countdown starts here; the progress and VIP score coroutines are started
        // by refreshView once data is known.
        _updateCDRound = updateRoundCD();
        StartCoroutine(_updateCDRound);
        _timeTxt = transform.Find("mask/list/progress/timeTxt").GetComponent<Text>();
        _timeSlider = transform.Find("mask/list/progress/hor/Slider").GetComponent<Slider>();
        QuestService.instance.addEventListener("QUEST_UPDATE", onQuestUpdate);
        if (data.questKind == MissionKind.VIP_MISSION) {
            QuestService.instance.addEventListener("GET_VIP_SCORE_AWARD", onGetVipScoreAward);
        }
        VIPService.GetInstance.AddEventListener("RSP_VIP_INFO_SUCCESS", onVipInfoChange);
        AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE", checkInUnion);
        // Runs once at start, so opening a union view without a union closes it straight away.
        checkInUnion(null);
        transform.Find("mask/list/vipCD/timeTxt").GetComponent<Text>().text = string.Empty;
    }

    void onVipInfoChange(TEvent e) {
        _invalidate = true;
    }

    void checkInUnion(TEvent e) {
        if (LoginService.hasInstance && LoginService.Instance.loginInfo != null
            && LoginService.Instance.loginInfo.union_data == null && data.questKind == MissionKind.UNION_MISSION) {
            Alert.Show(null, LM.getText("com@YouNeedUnionForUnionMission"));
            GetComponent<PreView>().isBack = true;
            Destroy(gameObject);
        }
    }

    void OnDestroy() {
        if (QuestService.hasInstance()) {
            // This removal runs for every kind, including views that never added the listener.
            QuestService.instance.removeEventListener("GET_VIP_SCORE_AWARD", onGetVipScoreAward);
        }
        if (QuestService.hasInstance()) {
            QuestService.instance.removeEventListener("QUEST_UPDATE", onQuestUpdate);
        }
        if (AllianceCreateAndJoinService.hasIntance()) {
            AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE", checkInUnion);
        }
        if (VIPService.HasInstance) {
            VIPService.GetInstance.RemoveEventListener("RSP_VIP_INFO_SUCCESS", onVipInfoChange);
        }
    }

    void onGetVipScoreAward(TEvent e) {
    }

    void onQuestUpdate(TEvent e) {
        // A new QuestTypeVO is built from the service's current data with the same kind; the data
        // setter then schedules the redraw.
        data = new QuestTypeVO(data.questKind, QuestService.instance.questData);
    }

    void Update() {
        if (_invalidate) {
            refreshView();
        }
    }

    bool _invalidate;

    void refreshView() {
        if (data == null) {
            return;
        }
        // Cleared before redrawing, so a flag raised while redrawing is not lost.
        _invalidate = false;
        List<QuestVO> list = data.questVOList;
        // Sorts the fresh list from questVOList with sortFuc.
        list.Sort(sortFuc);
        transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list);

        transform.Find("mask/list/progress").GetComponent<SwitchVisible>().setVisible(data.progressInfo != null);
        // A finished enumerator cannot be restarted, so a new one is made whenever progress
        // exists. With no progress the old one stays stopped and the panel hidden.
        StopCoroutine(_updateProgress);
        if (data.progressInfo != null) {
            _updateProgress = updateProgress();
            StartCoroutine(_updateProgress);
        }
        if (data.questKind == MissionKind.VIP_MISSION) {
            // The same VIP enumerator is stopped and started again. It loops forever, so starting
            // it again simply continues from its last yield.
            StopCoroutine(_updateVip);
            // The score panel is hidden when no score period has begun (score_begin_time is 0) or
            // when the enabled VIP level is below the minimum level for score awards.
            if (data.questData.vip_mission.score_begin_time == 0 || VIPService.GetInstance.getEnableVIPLevel() < VIPProxy.instance.getCanGetAwardScoreMinLevel()) {
                transform.Find("mask/list/vipCD").GetComponent<SwitchVisible>().setVisible(false);
            } else {
                StartCoroutine(_updateVip);
                transform.Find("mask/list/vipCD").GetComponent<SwitchVisible>().setVisible(true);
            }
        } else {
            transform.Find("mask/list/vipCD").GetComponent<SwitchVisible>().setVisible(false);
        }
        if (data.questKind == MissionKind.DAY_MISSION) {
            this.GetTText("ViewTopUI/nameTxt").text = LM.getText("com@dayMission");
            // Uses the third '|'-separated part of the localized text, so that text needs at least
            // three parts.
            this.GetTText("top/questDescLabel").text = LM.getText("com@dayQuestDesc").Split('|')[2];
        } else if (data.questKind == MissionKind.UNION_MISSION) {
            this.GetTText("ViewTopUI/nameTxt").text = LM.getText("com@unionMission");
            this.GetTText("top/questDescLabel").text = LM.getText("com@unionQuestDesc").Split('|')[2];
        } else if (data.questKind == MissionKind.VIP_MISSION) {
            this.GetTText("ViewTopUI/nameTxt").text = LM.getText("com@vipMission");
            this.GetTText("top/questDescLabel").text = LM.getText("com@vipQuestDesc").Split('|')[2];
        }
    }

    /// <summary>
    /// Sorts by descending priority: 1000 if finished, plus 100 if doing, plus level. A finished
    /// level-3 quest scores 1003 and a doing level-5 quest scores 105, so the finished one comes
    /// first. Equal scores compare as 0.
    /// </summary>
    int sortFuc(QuestVO q1, QuestVO q2) {
        int priority1 = 0, priority2 = 0;
        if (q1.hasFinished) {
            priority1 += 1000;
        }
        if (q2.hasFinished) {
            priority2 += 1000;
        }
        if (q1.isDoing) {
            priority1 += 100;
        }
        if (q2.isDoing) {
            priority2 += 100;
        }
        priority1 += q1.data.level;
        priority2 += q2.data.level;
        if (priority1 > priority2) {
            return -1;
        } else if (priority1 < priority2) {
            return 1;
        }
        return 0;
    }

    IEnumerator updateRoundCD() {
        while (true) {
            if (data != null) {
                transform.Find("top/Text").GetComponent<Text>().text = DateUtil.getTimeStr(data.roundLeftTime);
            }
            yield return new WaitForSeconds(1f);
        }
    }

    IEnumerator updateProgress() {
        while (true) {
            // A VIP view whose enabled VIP level drops to 0 or below destroys itself and ends this
            // coroutine.
            if (data != null && data.questKind == MissionKind.VIP_MISSION && VIPService.GetInstance.getEnableVIPLevel() <= 0) {
                Destroy(gameObject);
                yield break;
            }
            ProgressInfo pInfo = data.progressInfo;
            // The loop ends for good when the progress entry is gone or its left time is negative;
            // refreshView starts a new one on the next redraw.
            if (pInfo != null) {

                int leftTime = ProgressUpdateManager.getLeftTime(pInfo);
                if (leftTime >= 0) {
                    _timeTxt.text = DateUtil.getTimeStr(leftTime);
                    _timeSlider.value = ProgressUpdateManager.getProgress(pInfo);
                } else {
                    break;
                }
            } else {
                break;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    IEnumerator updateVIPScoreProgress() {
        while (true) {
            // A score of 250 sets the bar to 0.25 and the text to "250/1000". From 1000 up the bar
            // is full and a fixed text replaces the count.
            if (data.vipSocre < maxVipScore) {
                transform.Find("mask/list/vipCD/Slider").GetComponent<Slider>().value = data.vipSocre * 1f / maxVipScore;
                transform.Find("mask/list/vipCD/pTxt").GetComponent<Text>().text = data.vipSocre + "/" + maxVipScore;
            } else {
                transform.Find("mask/list/vipCD/Slider").GetComponent<Slider>().value = 1f;
                transform.Find("mask/list/vipCD/pTxt").GetComponent<Text>().text = LM.getText("com@haveGetVipScore");
            }
            // Counts down to the score reset as 86400 minus the time since score_begin_time, so
            // 3600 elapsed shows 82800.
            transform.Find("mask/list/vipCD/timeTxt").GetComponent<Text>().text = LM.getText("com@refreshvipscore", DateUtil.getTimeStr(86400 - (LoginService.Instance.serverTime - (int) data.questData.vip_mission.score_begin_time)));
            yield return new WaitForSeconds(1f);
        }
    }

    public void acc() {
        // The button is disabled before the command is sent.
        transform.Find("mask/list/progress/hor/accBtn").gameObject.AddComponent<DisableButton>();
        new HandleBuildOrTecAccCommand().excute(data.progressInfo);
    }

    public void moreInfo() {
        QuestInfoView infoView = QuestInfoView.create();
        infoView.kind = data.questKind;
    }

    public void refresh() {
        int discountId = 0;
        // Only daily, union and VIP kinds get a nonzero id; any other kind passes 0 to the item
        // view.
        if (data.questKind == MissionKind.DAY_MISSION) {
            discountId = 21;
        } else if (data.questKind == MissionKind.UNION_MISSION) {
            discountId = 22;
        } else if (data.questKind == MissionKind.VIP_MISSION) {
            discountId = 23;
        }
        UseSingleItemView.show(discountId, LM.getText("com@refreshQuest"), confirmRefresh);
    }

    void confirmRefresh() {
        // Runs only after confirmation in the item view. The request result and the refresh button
        // are both handed to ButtonLoading.
        ButtonLoading.show(QuestService.instance.reqRefreshQuest(data.questKind), transform.Find("bottom/refreshBtn").GetComponent<Button>());
    }

}
