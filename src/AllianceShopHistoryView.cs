/*
 * Shows alliance shop history on two tabs. Tab 0 is a member table sorted by alliance score
 * earned, and the other tab is a purchase log requested from the shop service. Awake caches the
 * widgets and subscribes to tab changes. InitView or a tab change raises the flag, so Update calls
 * RefreshView. The log tab subscribes to the success and fail events just before each request, and
 * each handler removes both, so every request is handled once. OnDestroy removes them as well in
 * case the view closes while a request is pending.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceShopHistoryView : MonoBehaviour
{
    SimpleTab m_pSimpleTab;
    SimpleVList m_pHistoryVList;
    SimpleVList m_pTotalVList;
    Text m_pHistoryText;
    bool m_bInvalidate;

    public AllianceShopHistoryView()
    {

    }

    public static AllianceShopHistoryView Create()
    {
        GameObject tPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopHistoryView");

        GameObject tGameObject = GameObject.Instantiate(tPrefab) as GameObject;

        return tGameObject.GetComponent<AllianceShopHistoryView>();
    }

    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pHistoryText = transform.Find("Panel/Panel_History/Mask/List/Text").GetComponent<Text>();
        m_pHistoryVList = transform.Find("Panel/Panel_History/Mask/List").GetComponent<SimpleVList>();
        m_pSimpleTab = transform.Find("Panel/Panel_Table").GetComponent<SimpleTab>();
        m_pTotalVList = transform.Find("Panel/Panel_ToTal/Mask/List").GetComponent<SimpleVList>();
        // OnTabChange only raises the flag, so the tab's content is rebuilt on the next Update.
        m_pSimpleTab.onTabChangeEvent += OnTabChange;
    }

    public void OnTabChange(int dex)
    {
        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate == true)
        {
            RefreshView();
        }
    }

    void RefreshView()
    {
        m_bInvalidate = false;

        if (m_pSimpleTab.selectedIndex == 0)
        {
            List<DBUnionUser> DBUnionUserList = AllianceMemberService.GetInstance.GetALLAllianceUserDataList();
            // The comparison is negated, so the sort is descending: scores 50, 200 and 120 end up
            // ordered 200, 120, 50.
            DBUnionUserList.Sort(delegate (DBUnionUser DBUnionUser1, DBUnionUser DBUnionUser2) { return -DBUnionUser1.got_union_score.CompareTo(DBUnionUser2.got_union_score); });
            m_pTotalVList.dataProvider = DataProviderUtil.getDataProvier(DBUnionUserList);
        }
        else
        {
            // The listeners are added before the request is sent, so a reply raised during
            // GetAllianceShopHistory is still heard.
            AllianceShopService.GetInstance.AddEventListener("ON_GET_SHOP_HISTORY_SUCCESS", this.OnGetShopHistorySuccess);
            AllianceShopService.GetInstance.AddEventListener("ON_GET_SHOP_HISTORY_FAIL", this.OnGetShopHistoryFail);

            AllianceShopService.GetInstance.GetAllianceShopHistory();

            // A loading text stays visible until the success or fail handler replaces or closes
            // it.
            m_pHistoryText.gameObject.SetActive(true);
            LM.setText(m_pHistoryText, "com@Loading");
        }
    }

    void OnGetShopHistorySuccess(TEvent pEvent)
    {
        AllianceShopService.GetInstance.RemoveEventListener("ON_GET_SHOP_HISTORY_SUCCESS", this.OnGetShopHistorySuccess);
        AllianceShopService.GetInstance.RemoveEventListener("ON_GET_SHOP_HISTORY_FAIL", this.OnGetShopHistoryFail);

        List<UnionStoreHistory> tHistoryList = pEvent.data as List<UnionStoreHistory>;
        // Null or empty data shows the NoHistory text and leaves the list unchanged.
        if (tHistoryList == null || tHistoryList.Count <= 0)
        {
            m_pHistoryText.gameObject.SetActive(true);
            LM.setText(m_pHistoryText, "AllianceShopHistoryView@NoHistory");
        }
        else
        {
            m_pHistoryText.gameObject.SetActive(false);
            // Newest first: buy_time is compared in reverse, so times 100, 300 and 200 end up
            // ordered 300, 200, 100.
            tHistoryList.Sort(delegate (UnionStoreHistory UnionStoreHistory1, UnionStoreHistory UnionStoreHistory2) { return -UnionStoreHistory1.buy_time.CompareTo(UnionStoreHistory2.buy_time); });
            m_pHistoryVList.dataProvider = DataProviderUtil.getDataProvier(tHistoryList);
        }
    }

    void OnGetShopHistoryFail(TEvent pEvent)
    {
        AllianceShopService.GetInstance.RemoveEventListener("ON_GET_SHOP_HISTORY_SUCCESS", this.OnGetShopHistorySuccess);
        AllianceShopService.GetInstance.RemoveEventListener("ON_GET_SHOP_HISTORY_FAIL", this.OnGetShopHistoryFail);

        // On failure an alert is shown, and its callback destroys the whole history view.
        Alert.Show(delegate (object pObject)
        {
            Destroy(gameObject);
        }, LM.getText("com@AllianceHistoryFail"));
    }

    private void OnDestroy()
    {
        // This check is needed because m_pSimpleTab is only assigned in Awake.
        if (m_pSimpleTab != null)
        {
            m_pSimpleTab.onTabChangeEvent -= OnTabChange;
        }
        AllianceShopService.GetInstance.RemoveEventListener("ON_GET_SHOP_HISTORY_SUCCESS", this.OnGetShopHistorySuccess);
        AllianceShopService.GetInstance.RemoveEventListener("ON_GET_SHOP_HISTORY_FAIL", this.OnGetShopHistoryFail);
    }
}
