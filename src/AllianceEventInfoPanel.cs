/*
 * Fills an alliance event's detail screen from an EventAdvancedVO. Awake caches seven child panels
 * by path, and refreshView pushes the event's difficulty, point function, the player's point total
 * and the union point, prize and rank tables into them. The point value is fetched once per
 * refresh and shared by the info, slider, award and rank panels, so all four show the same number.
 * Missing data hides panels instead of clearing them, and data that is not an EventAdvancedVO
 * destroys the whole object.
 */
using data;
using UnityEngine;

public class AllianceEventInfoPanel : ARender
{
    private DifficultyPanel m_pDifficultyPanel;

    private EventAllianceRankPanel m_pEventAllianceRankPanel;
    private EventAwardPanel m_pEventAwardPanel;
    private EventFuncPanel m_pEventFuncPanel;
    private EventInfoPanel m_pEventInfoPanel;
    private PointSliderPanel m_pPointSliderPanel;
    private RankInfoPanel m_pRankInfoPanel;

    /// <summary>
    /// Paths are relative to this object. If a child is renamed, Find returns null and the
    /// GetComponent call throws, so these strings must match the prefab hierarchy.
    /// </summary>
    private void Awake()
    {
        m_pDifficultyPanel = transform.Find("Panel_1/DifficultyPanel").GetComponent<DifficultyPanel>();
        m_pEventAllianceRankPanel = transform.Find("EventAllianceRankPanel").GetComponent<EventAllianceRankPanel>();
        m_pEventAwardPanel = transform.Find("EventAwardPanel").GetComponent<EventAwardPanel>();
        m_pEventFuncPanel = transform.Find("Panel_1/EventFuncPanel").GetComponent<EventFuncPanel>();
        m_pEventInfoPanel = transform.Find("Panel_1/EventInfoPanel").GetComponent<EventInfoPanel>();
        m_pPointSliderPanel = transform.Find("Panel_1/PointSliderPanel").GetComponent<PointSliderPanel>();
        m_pRankInfoPanel = transform.Find("RankAwardPanel").GetComponent<RankInfoPanel>();
    }

    protected override void refreshView()
    {
        // The as-cast yields null both when data is missing and when it is of another type, and
        // either case removes this panel entirely.
        EventAdvancedVO pEventAdvancedVO = data as EventAdvancedVO;
        if (pEventAdvancedVO == null)
        {
            Destroy(this.gameObject);
            return;
        }
        
        if (pEventAdvancedVO.pEventInfo != null)
        {
            EventInfo pInfo = pEventAdvancedVO.pEventInfo;
            m_pDifficultyPanel.SetDifficulty(pInfo.diff_type);
            m_pEventFuncPanel.SetFuncInfo(pInfo.point_type, pInfo.point_ratio);
            // Both the event's union section and the player's own union data must exist. Otherwise
            // only the difficulty and point function panels stay visible.
            if (pInfo.union_event_info != null && LoginService.Instance.loginInfo.union_data != null)
            {
                UnionEventInfo pUnionEventInfo = pInfo.union_event_info;
                // Passes true as the third argument where the challenge panel passes false. The
                // single result is reused by the four panels below.
                int nMyPoint = EventService.GetInstance.GetEventPointByID(pInfo.event_id, pInfo.type, true);
                
                m_pEventInfoPanel.SetInfo(pEventAdvancedVO, nMyPoint);
                m_pPointSliderPanel.SetPoint(pUnionEventInfo.union_point_section, nMyPoint);
                // The leading 2 matches the type given to SetRankInfo below; the challenge panel
                // passes 1 in both places for its person tables.
                m_pEventAwardPanel.SetAwardData(2, LM.getText("EventView@Text12"), LM.getText("EventView@Text13"), LM.getText("EventView@Text6"),
                    pUnionEventInfo.union_prize, pUnionEventInfo.union_point_section, nMyPoint);
                m_pRankInfoPanel.SetRankInfo(2, LM.getText("EventView@Text14"), LM.getText("EventView@Text15"), LM.getText("EventView@Text9"),
                    pUnionEventInfo.union_point_section, nMyPoint, pUnionEventInfo.rank_section, pUnionEventInfo.union_rank_prize);
                
                // The alliance rank panel gets its rows from EventService's ranking for this event
                // type, not from the event info itself.
                m_pEventAllianceRankPanel.SetAwardData(pInfo.type, EventService.GetInstance.GetTop5AllianceEventRankInfoByEventType(pInfo.type));
            }
            else
            {
                m_pEventInfoPanel.gameObject.SetActive(false);
                m_pPointSliderPanel.gameObject.SetActive(false);
                m_pEventAwardPanel.gameObject.SetActive(false);
                m_pRankInfoPanel.gameObject.SetActive(false);
                m_pEventAllianceRankPanel.gameObject.SetActive(false);
            }
        }
        else
        {
            // Without any event info, all seven cached panels are hidden.
            m_pDifficultyPanel.gameObject.SetActive(false);
            m_pEventFuncPanel.gameObject.SetActive(false);
            m_pEventInfoPanel.gameObject.SetActive(false);
            m_pPointSliderPanel.gameObject.SetActive(false);
            m_pEventAwardPanel.gameObject.SetActive(false);
            m_pRankInfoPanel.gameObject.SetActive(false);
            m_pEventAllianceRankPanel.gameObject.SetActive(false);
        }
    }
}
