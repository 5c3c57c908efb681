/*
 * Lists alliance members for choosing whom to help. Awake finds the list and subscribes to
 * member-change events. InitView and those events raise the invalidate flag, and the next Update
 * rebuilds the list's data provider from GetAllianceUserDataListWithLevel.
 */
using System.Collections.Generic;
using data;
using UnityEngine;


public class AllianceResourceHelpView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;

    /// <summary>
    /// Lets several changes within one frame cause a single rebuild in Update.
    /// </summary>
    private bool m_bInvalidate;

    public static AllianceResourceHelpView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/alliance/allianceresourcehelp/AllianceResourceHelpView");

        GameObject pGameObject = Instantiate(pPrefab) as GameObject;

        AllianceResourceHelpView pView = pGameObject.GetComponent<AllianceResourceHelpView>();

        return pView;
    }

    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;

        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();

        // This listener is removed again in OnDestroy.
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
    }

    private void OnMemberChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        // The flag is cleared before rebuilding, so only a later change triggers another rebuild.
        m_bInvalidate = false;

        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(AllianceMemberService.GetInstance.GetAllianceUserDataListWithLevel());
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
    }
}
