/*
 * Screen listing the four quest kinds. On start it requests every quest kind if no quest data
 * exists yet. QUEST_UPDATE only marks the screen dirty, and Update rebuilds the four renders on
 * the next frame.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

/**
 * 任务类型列表
 * */
public class QuestTypeView : MonoBehaviour {
    private bool _invalidate;
    public QuestTypeView()
    {
    }

    public static QuestTypeView create()
    {
        // Loads the prefab from Resources and returns its QuestTypeView component.
        GameObject pre = Resources.Load<GameObject>("ui/building/quest/QuestTypeView");
        GameObject go = Instantiate(pre) as GameObject;
        return go.GetComponent<QuestTypeView>();
    }

    private void Start()
    {
        QuestService.instance.addEventListener(QuestService.QUEST_UPDATE, onQusetUpdate);
        if (QuestService.instance.questData == null)
        {
            // A full fetch fills questData. The view then draws through the QUEST_UPDATE listener
            // registered just above.
            QuestService.instance.reqQuest(MissionKind.ALL_MISSION, 0);
        }
        else
        {
            refreshView();
        }
    }

    void OnDestroy()
    {
        QuestService.instance.removeEventListener(QuestService.QUEST_UPDATE, onQusetUpdate);
    }

    private void onQusetUpdate(TEvent e)
    {
        // Several updates within one frame cause just one rebuild in Update.
        _invalidate = true;
    }

    void Update()
    {
        if (_invalidate)
        {
            refreshView();
        }
    }

    private void refreshView()
    {
        // The flag is cleared before rebuilding, so an event raised during the rebuild schedules
        // another rebuild on the next frame.
        _invalidate = false;
        // Renders 1 to 4 are bound in fixed order: base, day, union, VIP. Each gets a new
        // QuestTypeVO built from the current questData.
        QuestTypeVO normalVO = new QuestTypeVO(MissionKind.BASE_MISSION, QuestService.instance.questData);
        this.transform.Find("mask/list/QuestTypeRender1").GetComponent<QuestTypeRender>().data = normalVO;
        QuestTypeVO roundVO = new QuestTypeVO(MissionKind.DAY_MISSION, QuestService.instance.questData);
        this.transform.Find("mask/list/QuestTypeRender2").GetComponent<QuestTypeRender>().data = roundVO;
        QuestTypeVO USVO = new QuestTypeVO(MissionKind.UNION_MISSION, QuestService.instance.questData);
        this.transform.Find("mask/list/QuestTypeRender3").GetComponent<QuestTypeRender>().data = USVO;
        QuestTypeVO vipVO = new QuestTypeVO(MissionKind.VIP_MISSION, QuestService.instance.questData);
        this.transform.Find("mask/list/QuestTypeRender4").GetComponent<QuestTypeRender>().data = vipVO;
    }
}
