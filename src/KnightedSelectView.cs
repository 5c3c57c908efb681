/*
 * Screen for choosing a title to grant to a target. InitView opens a KnightedSession for the
 * target ID, server and type. The session's change event refills the list, and appointment notices
 * of the matching kind rebuild the session. Awake only wires the listeners, so Create must be
 * followed by InitView. Destroying the view removes both listeners and disposes the shared
 * session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using data;

public class KnightedSelectView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;

    private int m_nID;
    private int m_nServer;
    private int m_nType;

    /// <summary>
    /// Instantiates the prefab. The caller must call InitView on the result before the list has
    /// data.
    /// </summary>
    static public KnightedSelectView Create()
    {
        GameObject pPrefabMesageBox = Resources.Load<GameObject>("ui/knighted/KnightedSelectView");
        GameObject pMessageBoxGO = (UnityEngine.Object.Instantiate(pPrefabMesageBox) as GameObject);
        return pMessageBoxGO.GetComponent<KnightedSelectView>();
    }

    public void InitView(int nID, int nType, int nTargetServer = 0, GameObject pPreView = null)
    {
        m_nID = nID;
        m_nServer = nTargetServer;
        m_nType = nType;

        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.CreateSession(m_nID, m_nServer, m_nType);

        // Passes pPreView to the prefab's PreView component.
        transform.GetComponent<PreView>().preView = pPreView;
    }

    void Awake()
    {
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();

        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.AddEventListener("ON_SESSION_CHANGE", OnSessionChange);
        TInstanceWithEventDispatcher<KnightedService>.GetInstance.AddEventListener(KnightedService.ON_KNIGHTED_CHANGE, OnInfoChange);
    }

    private void OnInfoChange(TEvent pEvent)
    {
        CmdRspNoticeAppointed pInfo = pEvent.data as CmdRspNoticeAppointed;

        // A notice of type 1 concerns view types 1 and 4, and type 2 concerns types 2 and 3. Other
        // combinations are ignored.
        if(pInfo.type == 1 && (m_nType == 1 || m_nType == 4))
        {
            TInstanceWithEventDispatcher<KnightedSession>.GetInstance.CreateSession(m_nID, m_nServer, m_nType);
        }
        else if (pInfo.type == 2 && (m_nType == 2 || m_nType == 3))
        {
            TInstanceWithEventDispatcher<KnightedSession>.GetInstance.CreateSession(m_nID, m_nServer, m_nType);
        }
    }

    private void OnSessionChange(TEvent pEvent)
    {
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(TInstanceWithEventDispatcher<KnightedSession>.GetInstance.pKnightedAdvancedVOList);
    }

    void OnDestroy()
    {
        TInstanceWithEventDispatcher<KnightedService>.GetInstance.RemoveEventListener(KnightedService.ON_KNIGHTED_CHANGE, OnInfoChange);
        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.RemoveEventListener("ON_SESSION_CHANGE", OnSessionChange);
        // Disposes the session singleton, which KnightedView and KnightedRender also read through
        // GetInstance.
        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.Dispose();
    }
}
