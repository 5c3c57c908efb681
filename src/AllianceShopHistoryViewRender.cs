/*
 * Renders one row of either history table and picks its columns by the runtime type of its data.
 * Member rows (DBUnionUser) show the name, the earned score and the used score. Purchase rows
 * (UnionStoreHistory) show the buyer's name, the item name with its count, and the time since the
 * purchase. The row also redraws whenever user simple info changes, so names fill in once they
 * arrive.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceShopHistoryViewRender : ARender
{
    Text m_pColumn1Text;
    Text m_pColumn2Text;
    Text m_pColumn3Text;

    public AllianceShopHistoryViewRender()
    {
        
    }

    private void Awake()
    {
        m_pColumn1Text = transform.Find("Text_Column1").GetComponent<Text>();
        m_pColumn2Text = transform.Find("Text_Column2").GetComponent<Text>();
        m_pColumn3Text = transform.Find("Text_Column3").GetComponent<Text>();

        // Added here and removed in OnDestroy, so rows that no longer exist stop redrawing.
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", this.OnUserSimpleInfoChange);
    }

    void OnUserSimpleInfoChange(TEvent pEvent)
    {
        refreshView();
    }

    protected override void refreshView()
    {
        if (this.data is DBUnionUser)
        {
            DBUnionUser tDBUnionUser = this.data as DBUnionUser;

            UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(tDBUnionUser.user_id);
            // With no cached simple info, the name column keeps its previous text until the change
            // event triggers another refresh.
            if (tUserSimpleInfo != null)
            {
                m_pColumn1Text.text = tUserSimpleInfo.name;
            }
            m_pColumn2Text.text = tDBUnionUser.got_union_score.ToString("N0");
            m_pColumn3Text.text = tDBUnionUser.used_union_score.ToString("N0");
        }
        else if (this.data is UnionStoreHistory)
        {
            UnionStoreHistory tUnionStoreHistory = this.data as UnionStoreHistory;

            UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(tUnionStoreHistory.user_id);
            if (tUserSimpleInfo != null)
            {
                m_pColumn1Text.text = tUserSimpleInfo.name;
            }
            // The item column joins the name and count, so an item named Shield bought 3 times
            // shows Shield(3).
            m_pColumn2Text.text = AllianceShopConfProxy.GetInstance.GetAllianceShopItemVOByID(tUnionStoreHistory.item_id).pItemVO.strName + "(" + tUnionStoreHistory.item_num + ")";
            // The third column shows the time elapsed since buy_time as text, not the purchase
            // date.
            m_pColumn3Text.text = TimeUtil.GetTimeFromNowString(tUnionStoreHistory.buy_time);
        }
    }

    private void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", this.OnUserSimpleInfoChange);
    }
}
