/*
 * List entry for one quest kind, showing icon, name, available count, a round-end countdown and
 * any running progress. A per-second coroutine drives the countdown and requests a new quest list
 * when the round runs out. Clicking opens the matching quest view.
 */
using data;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/**
 * 任务列表中列表图标按钮
 * */
public class QuestTypeRender : ARender
{
    //一轮开始计时器
    private Coroutine _cor;
    public QuestTypeRender()
    {
    }

    protected override void refreshView()
    {
        QuestTypeVO vo = data as QuestTypeVO;
        transform.Find("icon").GetComponent<Image>().sprite = TResources.loadSprite(vo.icon, "png");
        transform.Find("nameTxt").GetComponent<Text>().text = vo.name;
        transform.Find("done").gameObject.SetActive(vo.finishedNum > 0);
        if (vo.questKind == MissionKind.BASE_MISSION)
        {
            // Base quests have no rounds or progress, so their counter and progress panels are
            // hidden and no countdown is started.
            transform.Find("Image").gameObject.SetActive(false);
            transform.Find("progress").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Image").gameObject.SetActive(true);
            transform.Find("progress").gameObject.SetActive(vo.progressInfo != null);
            transform.Find("Image/numTxt").GetComponent<Text>().text = LM.getText(
                    "com@avialiale:", vo.availableNum.ToString());

            //一轮结束倒计时
            if (_cor != null) { StopCoroutine(_cor); }
            // Any earlier coroutine is stopped first so each render keeps a single ticker when its
            // data is reassigned.
            _cor = StartCoroutine(tick());
        }
    }

    private IEnumerator tick()
    {
        while (true)
        {
            QuestTypeVO vo = data as QuestTypeVO;
            if (vo != null)
            {
                //一轮结束倒计时
                int leftTime = (21600 - (LoginService.Instance.serverTime - vo.roundStartTime));
                transform.Find("Image/timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr(leftTime);
                if (leftTime <= 0)
                {
                    //一轮结束需要请求刷新
                    if (_cor != null) { StopCoroutine(_cor); }
                    // Once the round ends, the ticker stops and requests the kind's list again.
                    // The resulting QUEST_UPDATE leads QuestTypeView to assign fresh data, which
                    // starts a new ticker.
                    QuestService.instance.reqQuest(vo.questKind, 0);
                }
                //倒计时
                if (vo.progressInfo != null)
                {
                    transform.Find("progress/Slider").GetComponent<Slider>().value = ProgressUpdateManager.getProgress(vo.progressInfo);
                    transform.Find("progress/timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(vo.progressInfo));
                }
            }
            //等待1秒
            yield return new WaitForSeconds(1);
        }
    }

    public override void onClickRender()
    {
        // VIP quests open only when the enabled VIP level is above 0. Otherwise an alert is shown
        // and nothing opens.
        if ((data as QuestTypeVO).questKind == MissionKind.VIP_MISSION && TInstanceWithEventDispatcher<VIPService>.GetInstance.getEnableVIPLevel() <= 0)
        {
            Alert.Show(null, LM.getText("com@NeedVipForVipQuest"));
            return;
        }
        if ((data as QuestTypeVO).questKind == MissionKind.BASE_MISSION)
        {
            BaseQuestView.Create().InitView(transform.root.gameObject);
        }
        else
        {
            QuestView view = QuestView.create();
            view.data = data as QuestTypeVO;
            // The root object is given to the view as preView.
            view.GetComponent<PreView>().preView = transform.root.gameObject;
        }
    }
}
