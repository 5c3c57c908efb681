/*
 * Draws one comment row. A non-zero union_id marks a comment from an alliance, shown with its
 * slogan icon and name; otherwise the row shows the user's head icon and name. The same test
 * decides whether a click opens alliance details or player details.
 */
using data;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class AllianceReviewViewRender : ARender
{
    private Image m_pIcon;
    private Text m_pDescText;
    private Text m_pNameText;
    private Text m_pTimeText;

    void Awake()
    {
        m_pDescText = transform.Find("Text_Desc").GetComponent<Text>();
        m_pIcon = transform.Find("Image").GetComponent<Image>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
        m_pTimeText = transform.Find("Text_Time").GetComponent<Text>();
    }

    protected override void refreshView()
    {
        UnionSpeakInfo pUnionSpeakInfo = this.data as UnionSpeakInfo;

        if (pUnionSpeakInfo != null)
        {
            Sprite pSpriteIcon = null;

            string strName = string.Empty;

            if (pUnionSpeakInfo.union_id != 0)
            {
                pSpriteIcon = TResources.loadSprite("icon/alliance/slogan/" + pUnionSpeakInfo.union_pic);

                // A nickname, when present, is prefixed in parentheses: nick "AB" with name
                // "Wolves" gives "(AB)Wolves".
                strName = string.IsNullOrEmpty(pUnionSpeakInfo.union_nick) ? pUnionSpeakInfo.union_name : "(" + pUnionSpeakInfo.union_nick + ")" + pUnionSpeakInfo.union_name;
            }
            else
            {
                pSpriteIcon = TResources.loadSprite("icon/head/" + pUnionSpeakInfo.user_pic);

                strName = pUnionSpeakInfo.user_name;
            }

            m_pDescText.text = pUnionSpeakInfo.desc;

            m_pIcon.sprite = pSpriteIcon;

            m_pNameText.text = strName;

            // Shows how long ago the comment was posted, from speak_time.
            m_pTimeText.text = TimeUtil.GetTimeFromNowString(pUnionSpeakInfo.speak_time);
        }
        else
        {
            // Data that is not a UnionSpeakInfo destroys the row.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Uses the same union_id test as refreshView to choose which details view to open.
    /// </summary>
    public override void onClickRender()
    {
        UnionSpeakInfo pUnionSpeakInfo = this.data as UnionSpeakInfo;

        if (pUnionSpeakInfo != null)
        {
            if (pUnionSpeakInfo.union_id != 0)
            {
                ALDetailsView.create().initView(pUnionSpeakInfo.union_id, transform.root.gameObject);
            }
            else
            {
                PlayerDetailsView.create().initView(pUnionSpeakInfo.user_id, -1, transform.root.gameObject);
            }
        }
    }
}
