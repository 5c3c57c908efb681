/*
 * Fills a child SimpleVList with alliance rank entries. When its button is pressed, it opens
 * EventAllianceRankView with the stored event type and the UI root.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class EventAllianceRankPanel : MonoBehaviour {

    private SimpleVList m_pSimpleVList;
    /// <summary>
    /// Stored by SetAwardData so that OnShowRankBtnClick can pass it to the full rank view.
    /// </summary>
    private int m_nType;

    void Awake()
    {
        m_pSimpleVList = transform.Find("List").GetComponent<SimpleVList>();
    }

    public void SetAwardData(int nType,List<AllianceEventRankInfo> pAllianceEventRankInfoList)
    {
        m_nType = nType;
        gameObject.SetActive(true);
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pAllianceEventRankInfoList);
    }

    public void OnShowRankBtnClick()
    {
        EventAllianceRankView.Create().InitView(m_nType, transform.root.gameObject);
    }
}
