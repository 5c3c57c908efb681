/*
 * One-shot notifier. Create instantiates a prefab, and InitView shows a notice for an event in
 * status 1 or 2 with an icon chosen by its type. The object then destroys itself. While a tutorial
 * is running (currentTutoID is not 0), it shows nothing.
 */
using UnityEngine;
using data;

/*
功能：事件提示框
*/
public class EventNoticeView : MonoBehaviour
{
    #region 成员
    public static EventNoticeView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/event/EventNoticeView");
        GameObject pInstance = Instantiate(pPrefab) as GameObject;
        return pInstance.GetComponent<EventNoticeView>();
    }
    public Sprite[] IconSprite;
    #endregion

    #region 重载方法
    public void InitView(EventAdvancedVO pEventAdvancedVO)
    {
        if (TutoManager.currentTutoID != 0)
        {
            Destroy(gameObject);
            return;
        }
        // Other statuses show nothing, but the object is still destroyed below.
        if (pEventAdvancedVO.pEventBaseInfo.status == 1 || pEventAdvancedVO.pEventBaseInfo.status == 2)
        {
            // Localized text with the name and status, then the slider text on a new line; the
            // icon is chosen by type minus one.
            NoticeView.Show(LM.getText("com@EventNotice", pEventAdvancedVO.strEventName, pEventAdvancedVO.strStatusText) + "\n" + pEventAdvancedVO.strSliderText, IconSprite[pEventAdvancedVO.pEventBaseInfo.type - 1]);
        }
        Destroy(gameObject);
    }
    #endregion
}
