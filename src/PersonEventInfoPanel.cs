/*
 * Renders a personal event entry from an EventAdvancedVO, following the same flow as the personal
 * half of KingdomEventInfoPanel but with different child paths and text keys. Data that is not an
 * EventAdvancedVO destroys the entry, and missing EventInfo hides every child. Otherwise the
 * difficulty and function panels are filled, and the info, slider, award and rank panels appear
 * only when person_event_info exists. There is no VS or alliance section.
 */
using UnityEngine;
using data;

public class PersonEventInfoPanel : ARender
{
    private DifficultyPanel m_pDifficultyPanel;
    private EventAwardPanel m_pEventAwardPanel;
    private EventFuncPanel m_pEventFuncPanel;
    private EventInfoPanel m_pEventInfoPanel;
    private PointSliderPanel m_pPointSliderPanel;
    private RankInfoPanel m_pRankInfoPanel;

    //------------------------------------
    private void Awake()
    {
        // These child paths differ from those in KingdomEventInfoPanel, for example the award and
        // rank panels have no numeric suffix. A path that is not found makes GetComponent throw
        // during Awake.
        m_pDifficultyPanel = transform.Find("Panel_1/DifficultyPanel").GetComponent<DifficultyPanel>();
        m_pEventAwardPanel = transform.Find("EventAwardPanel").GetComponent<EventAwardPanel>();
        m_pEventFuncPanel = transform.Find("Panel_1/EventFuncPanel").GetComponent<EventFuncPanel>();
        m_pEventInfoPanel = transform.Find("Panel_1/EventInfoPanel").GetComponent<EventInfoPanel>();
        m_pPointSliderPanel = transform.Find("Panel_1/PointSliderPanel").GetComponent<PointSliderPanel>();
        m_pRankInfoPanel = transform.Find("RankAwardPanel").GetComponent<RankInfoPanel>();
    }

    protected override void refreshView()
    {
        EventAdvancedVO pEventAdvancedVO = this.data as EventAdvancedVO;
        if (pEventAdvancedVO == null)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            if(pEventAdvancedVO.pEventInfo != null)
            {//处理王国活动
                EventInfo pEventInfo = pEventAdvancedVO.pEventInfo;
                m_pDifficultyPanel.SetDifficulty(pEventInfo.diff_type);
                m_pEventFuncPanel.SetFuncInfo(pEventInfo.point_type,pEventInfo.point_ratio);
                if(pEventInfo.person_event_info != null)
                {
                    PersonEventInfo pPersonEventInfo = pEventInfo.person_event_info;
                    // One nPoint value, fetched with the flag false, drives the countdown panel,
                    // slider, award list and rank panel, so all four show the same total.
                    int nPoint = EventService.GetInstance.GetEventPointByID(pEventInfo.event_id, pEventInfo.type, false);
                    m_pEventInfoPanel.SetInfo(pEventAdvancedVO, nPoint);
                    m_pPointSliderPanel.SetPoint(pPersonEventInfo.point_section, nPoint);
                    // point_section doubles as award thresholds and slider sections. It must match
                    // prize in length for the award list and have exactly three entries for the
                    // slider, otherwise those panels hide themselves. For example, sections {100,
                    // 1000, 10000} with three prizes show both.
                    m_pEventAwardPanel.SetAwardData(1, LM.getText("EventView@Text12"), LM.getText("EventView@Text13"), LM.getText("EventView@Text17"), pPersonEventInfo.prize,pPersonEventInfo.point_section,nPoint);
                    m_pRankInfoPanel.SetRankInfo(1, LM.getText("EventView@Text14"), LM.getText("EventView@Text18"), LM.getText("EventView@Text19"), pPersonEventInfo.point_section, nPoint, pPersonEventInfo.rank_section, pPersonEventInfo.rank_gift);
                }
                else
                {
                    // The difficulty and function panels stay visible here, because they depend
                    // only on EventInfo and not on the personal info.
                    m_pEventInfoPanel.gameObject.SetActive(false);
                    m_pPointSliderPanel.gameObject.SetActive(false);
                    m_pEventAwardPanel.gameObject.SetActive(false);
                    m_pRankInfoPanel.gameObject.SetActive(false);
                }
            }
            else
            {
                // Without EventInfo, all six child panels are hidden.
                m_pDifficultyPanel.gameObject.SetActive(false);
                m_pEventFuncPanel.gameObject.SetActive(false);
                m_pEventInfoPanel.gameObject.SetActive(false);
                m_pPointSliderPanel.gameObject.SetActive(false);
                m_pEventAwardPanel.gameObject.SetActive(false);
                m_pRankInfoPanel.gameObject.SetActive(false);
            }
        }
    }
}
