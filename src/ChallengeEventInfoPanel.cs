/*
 * Fills a challenge event's detail screen from an EventAdvancedVO, using the player's personal
 * event section instead of a union one. Awake caches six child panels. refreshView sends
 * difficulty and point function to two of them, then the player's point total with the person
 * point sections, prizes and rank gifts to the other four. Data of the wrong type destroys the
 * object, and missing sections hide panels.
 */
using data;
using UnityEngine;

public class ChallengeEventInfoPanel : ARender
{
    private DifficultyPanel m_pDifficultyPanel;
    private EventAwardPanel m_pEventAwardPanel;
    private EventFuncPanel m_pEventFuncPanel;
    private EventInfoPanel m_pEventInfoPanel;
    private PointSliderPanel m_pPointSliderPanel;
    private RankInfoPanel m_pRankInfoPanel;

    /// <summary>
    /// Four panels live under Panel_1 and two directly under this object. The paths must match the
    /// prefab, or GetComponent throws on the null Find result.
    /// </summary>
    private void Awake()
    {
        m_pDifficultyPanel = transform.Find("Panel_1/DifficultyPanel").GetComponent<DifficultyPanel>();
        m_pEventAwardPanel = transform.Find("EventAwardPanel").GetComponent<EventAwardPanel>();
        m_pEventFuncPanel = transform.Find("Panel_1/EventFuncPanel").GetComponent<EventFuncPanel>();
        m_pEventInfoPanel = transform.Find("Panel_1/EventInfoPanel").GetComponent<EventInfoPanel>();
        m_pPointSliderPanel = transform.Find("Panel_1/PointSliderPanel").GetComponent<PointSliderPanel>();
        m_pRankInfoPanel = transform.Find("RankAwardPanel").GetComponent<RankInfoPanel>();
    }

    protected override void refreshView()
    {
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
            // Unlike the alliance panel, this checks no membership data: the person section alone
            // decides whether the point and reward panels appear.
            if (pInfo.person_event_info != null)
            {
                PersonEventInfo pPersonEventInfo = pInfo.person_event_info;
                // Passes false where the alliance panel passes true. The one result is shared by
                // the info, slider, award and rank panels.
                int nMyPoint = EventService.GetInstance.GetEventPointByID(pInfo.event_id, pInfo.type, false);
                
                m_pEventInfoPanel.SetInfo(pEventAdvancedVO, nMyPoint);
                m_pPointSliderPanel.SetPoint(pPersonEventInfo.point_section, nMyPoint);
                // The same 1 goes to SetRankInfo, and both panels get point_section and nMyPoint,
                // just as the slider does.
                m_pEventAwardPanel.SetAwardData(1, LM.getText("EventView@Text12"), LM.getText("EventView@Text13"), LM.getText("EventView@Text17"),
                    pPersonEventInfo.prize, pPersonEventInfo.point_section, nMyPoint);
                m_pRankInfoPanel.SetRankInfo(1, LM.getText("EventView@Text14"), LM.getText("EventView@Text18"), LM.getText("EventView@Text19"), 
                    pPersonEventInfo.point_section, nMyPoint, pPersonEventInfo.rank_section, pPersonEventInfo.rank_gift);
            }
            else
            {
                m_pEventInfoPanel.gameObject.SetActive(false);
                m_pPointSliderPanel.gameObject.SetActive(false);
                m_pEventAwardPanel.gameObject.SetActive(false);
                m_pRankInfoPanel.gameObject.SetActive(false);
            }
        }
        else
        {
            // Without event info, all six cached panels are hidden.
            m_pDifficultyPanel.gameObject.SetActive(false);
            m_pEventFuncPanel.gameObject.SetActive(false);
            m_pEventInfoPanel.gameObject.SetActive(false);
            m_pPointSliderPanel.gameObject.SetActive(false);
            m_pEventAwardPanel.gameObject.SetActive(false);
            m_pRankInfoPanel.gameObject.SetActive(false);
        }
    }
}
