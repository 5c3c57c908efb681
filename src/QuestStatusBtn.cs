/*
 * Status-bar button that shows how many quests can be taken and whether any are finished. It
 * redraws whenever QuestService or BaseQuestService signals an update.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

/**
 * 任务状态栏中显示的任务状态
 * */
public class QuestStatusBtn : MonoBehaviour
{
    public QuestStatusBtn()
    {
    }

    private void Start()
    {
        QuestService.instance.addEventListener(QuestService.QUEST_UPDATE, onQuestUpdate);
        TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.AddEventListener("BASE_QUEST_UPDATE", onQuestUpdate);
        // Called directly once so the badge is correct before the first event arrives. The null
        // event is not read.
        onQuestUpdate(null);
    }

    private void onQuestUpdate(TEvent e)
    {
        //清理残局
        if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null) { return; }
        if (QuestService.instance.questData == null) { return; }
        if (LoginService.Instance.loginInfo.home_user_data.mission_info == null) { return; }
        //可领取任务数量
        int num = QuestService.instance.avialiabeQusetNum;
        // When the count is zero the badge is hidden rather than showing "0".
        if (num > 0)
        {
            transform.Find("aviableNum/Text").GetComponent<Text>().text = num.ToString();
            transform.Find("aviableNum").gameObject.SetActive(true); //显示可领取任务数量
        }
        else
        {
            transform.Find("aviableNum").gameObject.SetActive(false); //隐藏可领取任务数量
        }
        transform.Find("finishedIcon").gameObject.SetActive(QuestService.instance.finishedQusetNum > 0 ||
        LoginService.Instance.loginInfo.home_user_data.mission_info.base_complete_mission.Count > 0); //是否有任务完成
    }

    void OnDestroy()
    {
        // Checks first so that unsubscribing does not create the services through their lazy
        // getters.
        if (QuestService.hasInstance())
        {
            QuestService.instance.removeEventListener(QuestService.QUEST_UPDATE, onQuestUpdate);
        }
        if (TInstanceWithEventDispatcher<BaseQuestService>.HasInstance)
        {
            TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.RemoveEventListener("BASE_QUEST_UPDATE", onQuestUpdate);
        }
    }
}
