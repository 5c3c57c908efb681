/*
 * Full-screen alliance member list. InitView marks it dirty, and the next Update fills the list
 * with five rank groups from AllianceMemberService, highest rank first.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceMemberView : MonoBehaviour {
    private SimpleVList m_pSimpleVList;
    private bool m_bInvalidate = false;
    public static AllianceMemberView Create() {
        GameObject tPrefab = (GameObject)Resources.Load<GameObject>("ui/alliance/alliancemember/AllianceMemberView");
        GameObject tGameObject = (GameObject)MonoBehaviour.Instantiate(tPrefab);
        AllianceMemberView tSelectView = tGameObject.GetComponent<AllianceMemberView>();
        return tSelectView;
    }
    /// <summary>
    /// The given object is stored on the PreView component before the list is filled.
    /// </summary>
    public void InitView(GameObject pPreView = null) {
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

	// Use this for initialization
	void Awake () {
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
	}
	
	// Update is called once per frame
	void Update () {
        if (m_bInvalidate) {
            RefreshView();
        }
	}

    private void RefreshView() {
        m_bInvalidate = false;
        // Loaded once per InitView; this view subscribes to no events, so it does not reload
        // itself on member changes.
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(AllianceMemberService.GetInstance.GetAllianceUserDataListWithLevel());
    }
}
