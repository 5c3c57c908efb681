/*
 * Opens a list of every alliance ranking for one event type. Create instantiates the prefab, Awake
 * caches its list, and InitView sets the back target and loads the ranking data.
 */
using UnityEngine;

public class EventAllianceRankView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;

    public static EventAllianceRankView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/event/EventAllianceRankView");
        GameObject pGameObject = Instantiate(pPrefab) as GameObject;
        return pGameObject.GetComponent<EventAllianceRankView>();
    }

    public void InitView(int nType, GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        // Relies on Awake having cached the list, which for an active prefab happens during
        // Instantiate inside Create.
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(EventService.GetInstance.GetALLAllianceEventRankInfoByEventType(nType));
    }

    private void Awake()
    {
        m_pSimpleVList = this.GetTUI<SimpleVList>("Mask/List");
    }
}
