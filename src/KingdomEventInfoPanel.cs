/*
 * Renders a kingdom event entry from an EventAdvancedVO. One set of child panels shows the
 * player's personal progress and a second set shows the player's alliance progress. refreshView
 * destroys the entry when the data is not an EventAdvancedVO and hides every child when the VO has
 * no EventInfo. Otherwise it fills the difficulty, VS and function panels, then handles the
 * personal and alliance sections independently. Each section shows only when its info object
 * exists, and the alliance section also needs alliance data in the login info.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class KingdomEventInfoPanel : ARender
{
    /// <summary>
    /// These fields cover the difficulty, function and VS panels, plus the personal section: the
    /// award, info, slider and rank panels ending in 1.
    /// </summary>
    private DifficultyPanel m_pDifficultyPanel;
    private EventAwardPanel m_pEventAwardPanel1;
    private EventFuncPanel m_pEventFuncPanel;
    private EventInfoPanel m_pEventInfoPanel;
    private PointSliderPanel m_pPointSliderPanel1;
    private RankInfoPanel m_pRankInfoPanel1;
    private VSPanel m_pVSPanel;

    /// <summary>
    /// These fields belong to the alliance section, which appears only when the event has union
    /// info and the login data holds an alliance.
    /// </summary>
    private EventAllianceRankPanel m_pEventAllianceRankPanel;
    private EventAwardPanel m_pEventAwardPanel2;
    private GameObject m_pPanel5;
    private Image m_pAllianceIconImage;
    private PointSliderPanel m_pPointSliderPanel2;
    private RankInfoPanel m_pRankInfoPanel2;
    private Text m_pAllianceNameText;
    private Text m_pAlliancePointText;
    
    //----------------------------------------
    void Awake()
    {
        // Every lookup uses a fixed child path, so renaming a child in the prefab requires the
        // matching string here to change as well. A path that is not found makes GetComponent
        // throw during Awake.
        m_pAllianceIconImage = transform.Find("Panel_5/Panel_AllianceInfo/Image_Icon").GetComponent<Image>();
        m_pAllianceNameText = transform.Find("Panel_5/Panel_AllianceInfo/Text_Name").GetComponent<Text>();
        m_pAlliancePointText = transform.Find("Panel_5/Panel_AllianceInfo/Text_Point").GetComponent<Text>();
        m_pDifficultyPanel = transform.Find("Panel_1/DifficultyPanel").GetComponent<DifficultyPanel>();
        m_pEventAllianceRankPanel = transform.Find("EventAllianceRankPanel").GetComponent<EventAllianceRankPanel>();
        m_pEventAwardPanel1 = transform.Find("EventAwardPanel_1").GetComponent<EventAwardPanel>();
        m_pEventAwardPanel2 = transform.Find("EventAwardPanel_2").GetComponent<EventAwardPanel>();
        m_pEventFuncPanel = transform.Find("Panel_4/Panel_EventFunc").GetComponent<EventFuncPanel>();
        m_pEventInfoPanel = transform.Find("Panel_4/Panel_EventInfo").GetComponent<EventInfoPanel>();
        m_pPanel5 = transform.Find("Panel_5").gameObject;
        m_pPointSliderPanel1 = transform.Find("Panel_4/PointSliderPanel").GetComponent<PointSliderPanel>();
        m_pPointSliderPanel2 = transform.Find("Panel_5/PointSliderPanel").GetComponent<PointSliderPanel>();
        m_pRankInfoPanel1 = transform.Find("RankAwardPanel_1").GetComponent<RankInfoPanel>();
        m_pRankInfoPanel2 = transform.Find("RankAwardPanel_2").GetComponent<RankInfoPanel>();
        m_pVSPanel = transform.Find("Panel_2/Panel_VS").GetComponent<VSPanel>();
    }

    protected override void refreshView()
    {
        EventAdvancedVO pEventAdvancedVO = this.data as EventAdvancedVO;
        // Destroying the entry removes it from its list instead of leaving an empty row.
        if (pEventAdvancedVO == null)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            if (pEventAdvancedVO.pEventInfo != null)
            {//处理王国活动
                EventInfo pEventInfo = pEventAdvancedVO.pEventInfo;
                // These three panels are filled whenever EventInfo exists, whatever the personal
                // and alliance branches below do.
                m_pVSPanel.SetVsServer(pEventInfo.VSServer);
                m_pDifficultyPanel.SetDifficulty(pEventInfo.diff_type);
                m_pEventFuncPanel.SetFuncInfo(pEventInfo.point_type, pEventInfo.point_ratio);
                if (pEventInfo.person_event_info != null)
                {
                    PersonEventInfo pPersonEventInfo = pEventInfo.person_event_info;
                    // The flag is false in this branch and true in the alliance branch. The same
                    // nPoint feeds the info, slider, award and rank panels, so all four show one
                    // value.
                    int nPoint = EventService.GetInstance.GetEventPointByID(pEventInfo.event_id, pEventInfo.type, false);
                    m_pEventInfoPanel.SetInfo(pEventAdvancedVO, nPoint);
                    m_pPointSliderPanel1.SetPoint(pPersonEventInfo.point_section, nPoint);
                    // Type 1 marks personal rewards. point_section serves as both the award
                    // thresholds and the slider sections, so it must match prize in length for the
                    // award list to show and must have exactly three entries for the slider to
                    // show.
                    m_pEventAwardPanel1.SetAwardData(1, LM.getText("KingdomEventInfoPanel@MyAward"), LM.getText("KingdomEventInfoPanel@Info3"), LM.getText("KingdomEventInfoPanel@Info4"), pPersonEventInfo.prize, pPersonEventInfo.point_section, nPoint);
                    m_pRankInfoPanel1.SetRankInfo(1, LM.getText("EventView@Text1"), LM.getText("EventView@Text2"), LM.getText("EventView@Text3"), pPersonEventInfo.point_section, nPoint, pPersonEventInfo.rank_section, pPersonEventInfo.rank_gift);
                }
                else
                {
                    // Only the personal widgets are hidden here. The difficulty, VS and function
                    // panels stay visible.
                    m_pEventInfoPanel.gameObject.SetActive(false);
                    m_pPointSliderPanel1.gameObject.SetActive(false);
                    m_pEventAwardPanel1.gameObject.SetActive(false);
                    m_pRankInfoPanel1.gameObject.SetActive(false);
                }

                // Needs both union info on the event and alliance data on the login. A player
                // without an alliance sees none of the alliance panels.
                if(pEventInfo.union_event_info != null && LoginService.Instance.loginInfo.union_data != null)
                {
                    UnionEventInfo pUnionEventInfo = pEventInfo.union_event_info;
                    int nPoint = EventService.GetInstance.GetEventPointByID(pEventInfo.event_id, pEventInfo.type, true);
                    m_pPanel5.gameObject.SetActive(true);
                    // The icon path ends in union_pic, and the name is shown as "(nick)name". For
                    // example, nick "ABC" and name "Lions" give "(ABC)Lions".
                    m_pAllianceIconImage.sprite = TResources.loadSprite("icon/alliance/slogan/" + LoginService.Instance.loginInfo.union_data.union_pic,"png");
                    m_pAllianceNameText.text = "(" + LoginService.Instance.loginInfo.union_data.union_nick + ")" + LoginService.Instance.loginInfo.union_data.union_name;
                    m_pAlliancePointText.text = nPoint.ToString("N0");
                    m_pPointSliderPanel2.SetPoint(pUnionEventInfo.union_point_section, nPoint);
                    // Type 2 makes EventAwardRender turn each award id into a single alliance gift
                    // row with count 1. union_point_section carries the same length rules as
                    // point_section above.
                    m_pEventAwardPanel2.SetAwardData(2, LM.getText("EventView@Text4"), LM.getText("EventView@Text5"), LM.getText("EventView@Text6"), pUnionEventInfo.union_prize, pUnionEventInfo.union_point_section, nPoint);
                    m_pRankInfoPanel2.SetRankInfo(2, LM.getText("EventView@Text7"), LM.getText("EventView@Text8"), LM.getText("EventView@Text9"), pUnionEventInfo.union_point_section, nPoint, pUnionEventInfo.rank_section, pUnionEventInfo.union_rank_prize);
                    // The event type passed here is stored by EventAllianceRankPanel and used when
                    // the full rank view is opened.
                    m_pEventAllianceRankPanel.SetAwardData(pEventInfo.type, EventService.GetInstance.GetTop5AllianceEventRankInfoByEventType(pEventInfo.type));
                }
                else
                {
                    m_pEventAwardPanel2.gameObject.SetActive(false);
                    m_pPanel5.gameObject.SetActive(false);
                    m_pPointSliderPanel2.gameObject.SetActive(false);
                    m_pRankInfoPanel2.gameObject.SetActive(false);
                    m_pEventAllianceRankPanel.gameObject.SetActive(false);
                }
            }
            else
            {
                // Without EventInfo, every child panel is hidden, including the VS and alliance
                // rank panels.
                m_pDifficultyPanel.gameObject.SetActive(false);
                m_pEventAwardPanel1.gameObject.SetActive(false);
                m_pEventAwardPanel2.gameObject.SetActive(false);
                m_pEventFuncPanel.gameObject.SetActive(false);
                m_pEventInfoPanel.gameObject.SetActive(false);
                m_pPanel5.gameObject.SetActive(false);
                m_pPointSliderPanel1.gameObject.SetActive(false);
                m_pPointSliderPanel2.gameObject.SetActive(false);
                m_pRankInfoPanel1.gameObject.SetActive(false);
                m_pRankInfoPanel2.gameObject.SetActive(false);
                m_pVSPanel.gameObject.SetActive(false);
                m_pEventAllianceRankPanel.gameObject.SetActive(false);
            }
        }
    }

    public void OnOperatingInstructionsBtnClick()
    {
        // Each press creates a new instructions view, which removes itself in its own
        // OnCloseBtnClick.
        KingdomEventInfoView.Create();
    }

    public void OnGoToMapBtnClick()
    {
        // targetK is set before the scene load starts, so it already holds the player's base_k
        // when WorldScene is loaded.
        MoveToK.targetK = LoginService.Instance.loginInfo.home_user_data.base_info.base_k;
        LoadLevelView.show("WorldScene");
    }
}
