/*
 * Renders one past event entry. Awake caches the title widgets and three panels with their lists.
 * refreshView then writes the time range, icon and localized name, and fills the kingdom, alliance
 * and person rank lists. Each panel shows only when its list has entries. An entry with missing
 * data, or with all three lists empty, destroys itself, so the history keeps no blank rows.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

public class EventHistoryRender : ARender
{
    /// <summary>
    /// Indexed by event type minus one, so the array needs at least as many sprites as the highest
    /// type in the data.
    /// </summary>
    public Sprite[] EventIconSprite;
    private GameObject m_pAlliancePanel;
    private GameObject m_pKingdomPanel;
    private GameObject m_pPersonPanel;
    private Image m_pIconImage;
    private SimpleVList m_pAllianceSimpleVList;
    private SimpleVList m_pKingdomSimpleVList;
    private SimpleVList m_pPersonSimpleVList;
    private Text m_pDateText;
    private Text m_pTitleText;

    private void Awake()
    {
        // Each panel path is fetched twice: once as a GameObject for toggling, and once as a
        // SimpleVList for its data.
        m_pAlliancePanel = this.GetTGameObject("Panel_Alliance");
        m_pAllianceSimpleVList = this.GetTUI<SimpleVList>("Panel_Alliance");
        m_pDateText = this.GetTText("Panel_Title/Text_Date");
        m_pIconImage = this.GetTImage("Panel_Title/Image_Icon");
        m_pKingdomPanel = this.GetTGameObject("Panel_Kingdom");
        m_pKingdomSimpleVList = this.GetTUI<SimpleVList>("Panel_Kingdom");
        m_pPersonPanel = this.GetTGameObject("Panel_Person");
        m_pPersonSimpleVList = this.GetTUI<SimpleVList>("Panel_Person");
        m_pTitleText = this.GetTText("Panel_Title/Text_Name");
    }

    protected override void refreshView()
    {
        EventHistoryVO pData = data as EventHistoryVO;
        if(pData != null)
        {
            // Both timestamps use the same format and fill the two slots of the com@TimeRange
            // text.
            LM.setText(m_pDateText, "com@TimeRange", TimeUtil.GetTimeFromStamp(pData.uBeginTime, "yyy/MM/dd HH:mm"), TimeUtil.GetTimeFromStamp(pData.uEndTime, "yyy/MM/dd HH:mm"));
            // Type 1 reads sprite 0 and type 4 reads sprite 3. A type of 0 or below would index
            // out of range.
            m_pIconImage.sprite = EventIconSprite[pData.nType - 1];
            m_pTitleText.text = GetEventName(pData.nType);
            // Null and empty lists are treated alike: the panel is hidden and the list's provider
            // is not touched.
            if (pData.pKindomRankList != null && pData.pKindomRankList.Count > 0)
            {
                m_pKingdomPanel.SetActive(true);
                m_pKingdomSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pData.pKindomRankList);
            }
            else
            {
                m_pKingdomPanel.SetActive(false);
            }
            if (pData.pAllianceRankList != null && pData.pAllianceRankList.Count > 0)
            {
                m_pAlliancePanel.SetActive(true);
                m_pAllianceSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pData.pAllianceRankList);
            }
            else
            {
                m_pAlliancePanel.SetActive(false);
            }
            if (pData.pPersonRankList != null && pData.pPersonRankList.Count > 0)
            {
                m_pPersonPanel.SetActive(true);
                m_pPersonSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pData.pPersonRankList);
            }
            else
            {
                m_pPersonPanel.SetActive(false);
            }
            // activeSelf reflects the three SetActive calls just above. The entry is therefore
            // removed exactly when all three lists were null or empty.
            if (!m_pKingdomPanel.activeSelf && !m_pAlliancePanel.activeSelf && !m_pPersonPanel.activeSelf)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Maps types 1 to 4 to their localized event names. Any other value falls back to a general
    /// name key.
    /// </summary>
    private string GetEventName(int nType)
    {
        switch(nType)
        {
            case 1:
                return LM.getText("com@KingdomEvent");
            case 2:
                return LM.getText("com@AllianceEvent");
            case 3:
                return LM.getText("com@PersionEvent");
            case 4:
                return LM.getText("com@ChallengeEvent");
            default:
                return LM.getText("EventMainView@nameTxt");
        }
    }
}
