/*
 * Event centre home screen. Create loads it from a Resources prefab, and it lists the service's
 * event list in a SimpleVList. InitView or the service's ON_EVENT_CHANGE event sets a dirty flag,
 * and Update then rebuilds the list once in the next frame. If the service list is empty, it
 * requests base info and waits for the change event to try again.
 */
using UnityEngine;
using data;

/*
功能：事件中心主页
*/
public class EventMainView : MonoBehaviour
{

    #region 成员
    public static EventMainView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/event/EventMainView");
        GameObject pInstance = Instantiate(pPrefab) as GameObject;
        return pInstance.GetComponent<EventMainView>();
    }
    private SimpleVList m_pSimpleVList;
    private bool m_bInvalidate;
    #endregion

    #region 重载方法
    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pSimpleVList = this.GetTUI<SimpleVList>("Mask/List");
        // Paired with the removal in OnDestroy, so a destroyed view gets no more change events.
        EventService.GetInstance.AddEventListener("ON_EVENT_CHANGE", OnEventChange);
    }

    private void OnEventChange(TEvent pTEvent)
    {
        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        } 
    }

    private void RefreshView()
    {
        // Cleared first so each change causes one rebuild; an empty list then depends on a later
        // ON_EVENT_CHANGE to set the flag again.
        m_bInvalidate = false;
        if (EventService.GetInstance.pEventAdvancedVOList.Count == 0)
        {
            EventService.GetInstance.GetBaseEventInfo();
            return;
        }
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(EventService.GetInstance.pEventAdvancedVOList);
    }

    void OnDestroy()
    {
        EventService.GetInstance.RemoveEventListener("ON_EVENT_CHANGE", OnEventChange);
    }
    #endregion
}
