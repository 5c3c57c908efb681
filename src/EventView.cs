/*
 * Detail screen for one event with two tabs. Tab 0 requests the event's details from EventService
 * and shows the updated object as a single row. Tab 1 requests the history for the event type from
 * EventHistoryService and lists the entries. Each request registers its success and fail listeners
 * just before calling the service, and either reply removes both. A failed request shows an alert
 * whose callback destroys this view. InitView must run before a tab change, since both requests
 * read the stored event.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

/*
功能：事件播报信息界面
*/
public class EventView : MonoBehaviour
{

    #region 成员
    public static EventView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/event/EventView");
        GameObject pInstance = Instantiate(pPrefab) as GameObject;
        return pInstance.GetComponent<EventView>();
    }
    private EventAdvancedVO m_pEventAdvancedVO;
    private EventVList m_pEventVList;
    private GameObject m_pHistoryNotice;
    private GameObject m_pLoadPanel;
    private SimpleTab m_pSimpleTab;
    #endregion

    #region 重载方法
    public void InitView(EventAdvancedVO pEventAdvancedVO, GameObject pPreView = null)
    {
        m_pEventAdvancedVO = pEventAdvancedVO;
        // Called with no argument at once; the details are filled in later from the reply data.
        m_pEventAdvancedVO.SetEventInfo();
        transform.GetComponent<PreView>().preView = pPreView;
    }

    void Awake()
    {
        m_pEventVList = transform.Find("Mask/List").GetComponent<EventVList>();
        m_pHistoryNotice = this.GetTGameObject("Mask/List/Text");
        m_pLoadPanel = this.GetTGameObject("Panel_Load");
        m_pSimpleTab = transform.Find("Panel_Tab").GetComponent<SimpleTab>();
        m_pSimpleTab.onTabChangeEvent += OnTabChangeEvent;
        EventService.GetInstance.AddEventListener("ON_EVENT_CHANGE", OnEventChange);
    }

    private void OnTabChangeEvent(int nIndex)
    {
        // The loading panel stays up until a success or fail reply hides it.
        m_pLoadPanel.SetActive(true);
        //事件
        if (m_pSimpleTab.selectedIndex == 0)
        {
            m_pHistoryNotice.SetActive(false);
            GetEventInfo();
        }
        //播报
        else if (m_pSimpleTab.selectedIndex == 1)
        {
            m_pHistoryNotice.SetActive(true);
            GetHistoryInfo();
        }
        // Clears the old tab's rows right away while the new request is pending; a list that never
        // had data stays null.
        if (m_pEventVList.dataProvider != null)
        {
            m_pEventVList.dataProvider = new List<object>();
        }
    }

    //活动
    private void GetEventInfo()
    {
        EventService.GetInstance.AddEventListener("ON_GET_EVENT_INFO_SUCCESS", OnGetEventInfoSuccess);
        EventService.GetInstance.AddEventListener("ON_GET_EVENT_INFO_FAIL", OnGetEventInfoFail);
        EventService.GetInstance.GetEventInfo(m_pEventAdvancedVO.pEventBaseInfo);
    }

    private void OnGetEventInfoFail(TEvent pTEvent)
    {
        EventService.GetInstance.RemoveEventListener("ON_GET_EVENT_INFO_SUCCESS", OnGetEventInfoSuccess);
        EventService.GetInstance.RemoveEventListener("ON_GET_EVENT_INFO_FAIL", OnGetEventInfoFail);
        m_pLoadPanel.SetActive(false);
        // gameObject goes in as the callback argument, so closing the alert destroys this view.
        Alert.Show((System.Action<object>)((object pParam) =>
        {
            Destroy(pParam as GameObject);
        }), LM.getText("com@GetEventFail"),gameObject);
    }

    private void OnGetEventInfoSuccess(TEvent pTEvent)
    {
        EventService.GetInstance.RemoveEventListener("ON_GET_EVENT_INFO_SUCCESS", OnGetEventInfoSuccess);
        EventService.GetInstance.RemoveEventListener("ON_GET_EVENT_INFO_FAIL", OnGetEventInfoFail);
        m_pLoadPanel.SetActive(false);
        // A reply that arrives after the user switched tabs is dropped, though its listeners were
        // already removed.
        if (m_pSimpleTab.selectedIndex == 0)
        {
            m_pEventAdvancedVO.SetEventInfo(pTEvent.data as EventInfo);
            m_pEventVList.dataProvider = new List<object>() { m_pEventAdvancedVO };
        }
    }

    //播报
    private void GetHistoryInfo()
    {
        EventHistoryService.GetInstance.AddEventListener("ON_GET_HISTORY_SUCCESS", OnGetEventHistoryInfoSuccess);
        EventHistoryService.GetInstance.AddEventListener("ON_GET_HISTORY_FAIL", OnGetEventHistoryInfoFail);
        EventHistoryService.GetInstance.GetHistoryInfo(m_pEventAdvancedVO.pEventBaseInfo.type);
    }

    private void OnGetEventHistoryInfoFail(TEvent pTEvent)
    {
        EventHistoryService.GetInstance.RemoveEventListener("ON_GET_HISTORY_SUCCESS", OnGetEventHistoryInfoSuccess);
        EventHistoryService.GetInstance.RemoveEventListener("ON_GET_HISTORY_FAIL", OnGetEventHistoryInfoFail);
        m_pLoadPanel.SetActive(false);
        Alert.Show((System.Action<object>)((object pParam) =>
        {
            Destroy(pParam as GameObject);
        }), LM.getText("com@GetEventFail"), gameObject);
    }

    private void OnGetEventHistoryInfoSuccess(TEvent pTEvent)
    {
        EventHistoryService.GetInstance.RemoveEventListener("ON_GET_HISTORY_SUCCESS", OnGetEventHistoryInfoSuccess);
        EventHistoryService.GetInstance.RemoveEventListener("ON_GET_HISTORY_FAIL", OnGetEventHistoryInfoFail);
        m_pLoadPanel.SetActive(false);
        if (m_pSimpleTab.selectedIndex == 1)
        {
            // Data that is not a List<EventHistoryVO> becomes null through the as cast.
            m_pEventVList.dataProvider = DataProviderUtil.getDataProvier(pTEvent.data as List<EventHistoryVO>);
        }
    }

    private void OnEventChange(TEvent pTEvent)
    {
        List<EventBaseInfo> pEventBaseInfoList = pTEvent.data as List<EventBaseInfo>;
        // The change data is read as a List<EventBaseInfo> and matched to this view's event by
        // type.
        EventBaseInfo pChangedInfo = pEventBaseInfoList.Find((EventBaseInfo pInfo) =>
        {
            return pInfo.type == m_pEventAdvancedVO.pEventBaseInfo.type;
        });
        // The view closes only when this event's status turns 0; no match or any other status
        // reloads the event.
        if (pChangedInfo != null && pChangedInfo.status == 0)
        {
            Destroy(gameObject);
        }
        else
        {
            m_pEventAdvancedVO = EventService.GetInstance.GetEventAdvancedVOByType(m_pEventAdvancedVO.pEventBaseInfo.type);
            // Refetches without checking the tab; the success handler writes rows only when tab 0
            // is selected.
            GetEventInfo();
        }
    }

    /// <summary>
    /// The event-info listeners are removed here as well as when a reply or failure
    /// arrives.
    /// </summary>
    void OnDestroy()
    {
        EventService.GetInstance.RemoveEventListener("ON_EVENT_CHANGE", OnEventChange);
        EventService.GetInstance.RemoveEventListener("ON_GET_EVENT_INFO_SUCCESS", OnGetEventInfoSuccess);
        EventService.GetInstance.RemoveEventListener("ON_GET_EVENT_INFO_FAIL", OnGetEventInfoFail);
        // History listeners are also removed, covering a view destroyed while a history request is
        // still pending.
        EventHistoryService.GetInstance.RemoveEventListener("ON_GET_HISTORY_SUCCESS", OnGetEventHistoryInfoSuccess);
        EventHistoryService.GetInstance.RemoveEventListener("ON_GET_HISTORY_FAIL", OnGetEventHistoryInfoFail);
    }
    #endregion
}
