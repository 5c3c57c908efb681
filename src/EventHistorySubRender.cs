/*
 * Renders one row of a ranked event-history list. The type of the bound data picks the layout: an
 * int shows a kingdom name only, and an alliance or player entry shows a name, a kingdom line and
 * an award button. The row's position then sets either a medal icon or a numeric rank. The award
 * button opens a reward view with the gift ID and rank type from the last alliance or player
 * refresh.
 */
using UnityEngine;
using UnityEngine.UI;

/*
功能：事件播报子项组件
*/
public class EventHistorySubRender : ARender
{

    #region 成员
    /// <summary>
    /// Indexed by renderOrder for the first three rows, so it needs at least three sprites.
    /// </summary>
    public Sprite[] IconSprite;
    private Button m_pAwardButton;
    private Image m_pRankIcon;
    private Text m_pRankText;
    private Text m_pText1;
    private Text m_pText2;
    private int m_nGiftID;
    /// <summary>
    /// Rank type sent to the award view: 2 for alliance rows, 1 for player rows, and 0 until one of
    /// those branches has run.
    /// </summary>
    private int m_nRankType;
    #endregion

    #region 重载方法
    void Awake()
    {
        m_pAwardButton = this.GetTButton("Button");
        m_pRankIcon = this.GetTImage("Image_Icon");
        m_pRankText = this.GetTText("Text_Rank");
        m_pText1 = this.GetTText("Panel/Text1");
        m_pText2 = this.GetTText("Panel/Text2");
    }

    override protected void refreshView()
    {
        //国家
        if (data is int)
        {
            // Kingdom rows have no second line and no award, so the button that reads the gift
            // fields is hidden.
            m_pText2.gameObject.SetActive(false);
            m_pAwardButton.gameObject.SetActive(false);
            m_pText1.text = KingdomProxy.instance.getKingdomNameByID((int)data);
        }
        //联盟
        else if (data is EventHistoryAllianceVO)
        {
            EventHistoryAllianceVO pEventHistoryAllianceVO = data as EventHistoryAllianceVO;
            m_pText2.gameObject.SetActive(true);
            m_pAwardButton.gameObject.SetActive(true);
            // For example, a nick of "ABC" and a name of "Foo" give "[ABC] Foo"; a null or empty
            // nick gives just "Foo".
            if (!string.IsNullOrEmpty(pEventHistoryAllianceVO.strUnionNick))
            {
                m_pText1.text = "[" + pEventHistoryAllianceVO.strUnionNick + "] " + pEventHistoryAllianceVO.strUnionName;
            }
            else
            {
                m_pText1.text = pEventHistoryAllianceVO.strUnionName;
            }
            LM.setText(m_pText2, "com@kingdom:",KingdomProxy.instance.getKingdomNameByID(pEventHistoryAllianceVO.nKingdomID));
            m_nGiftID = pEventHistoryAllianceVO.nGiftID;
            m_nRankType = 2;
        }
        //玩家
        else if (data is EventHistoryPersonVO)
        {
            EventHistoryPersonVO pEventHistoryPersonVO = data as EventHistoryPersonVO;
            m_pText2.gameObject.SetActive(true);
            m_pAwardButton.gameObject.SetActive(true);
            if (!string.IsNullOrEmpty(pEventHistoryPersonVO.strUnionNick))
            {
                m_pText1.text = "[" + pEventHistoryPersonVO.strUnionNick + "] " + pEventHistoryPersonVO.strUserName;
            }
            else
            {
                m_pText1.text = pEventHistoryPersonVO.strUserName;
            }
            LM.setText(m_pText2, "com@kingdom:", KingdomProxy.instance.getKingdomNameByID(pEventHistoryPersonVO.nKingdomID));
            m_nGiftID = pEventHistoryPersonVO.nGiftID;
            m_nRankType = 1;
        }
        else
        {
            // Destroy only takes effect at the end of the frame, so the rank step below still runs
            // for this row.
            Destroy(gameObject);
        }

        //排名
        if (renderOrder < 3)
        {
            // renderOrder is zero-based: rows 0 to 2 show IconSprite[0..2], and later rows show a
            // one-based rank as text, so renderOrder 3 shows "4)".
            m_pRankIcon.gameObject.SetActive(true);
            m_pRankText.gameObject.SetActive(false);
            m_pRankIcon.sprite = IconSprite[renderOrder];
        }
        else
        {
            m_pRankIcon.gameObject.SetActive(false);
            m_pRankText.gameObject.SetActive(true);
            m_pRankText.text = (renderOrder + 1).ToString() + ")";
        }
    }
    #endregion

    #region 按钮回调
    public void OnButtonClick()
    {
        // The one-based rank goes in two argument positions, so the top row sends 1 and 1 together
        // with the stored type and gift.
        EventAwardInfoView.Create().InitViewWithSingleGift(
            m_nRankType,
            renderOrder + 1,
            renderOrder + 1,
            m_nGiftID);
    }
    #endregion
}
