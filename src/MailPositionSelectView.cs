/*
 * Screen that lists every map mark so positions can be attached to a mail. Create instantiates the
 * prefab from Resources, InitView stores the previous view on its PreView component and marks the
 * list dirty, and the next Update fills the SimpleVList from MapMarkService.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailPositionSelectView : MonoBehaviour 
{
    private SimpleVList m_pSimpleVList;

    private bool m_bInvalidate;

    public static MailPositionSelectView Create()
    {
        var pPrefab = Resources.Load<GameObject>("ui/mail/MailPositionSelectView");

        var pGameObject = Instantiate(pPrefab) as GameObject;

        return pGameObject.GetComponent<MailPositionSelectView>();
    }

    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pSimpleVList = this.GetTUI<SimpleVList>("Mask/List");
    }


    void Update () 
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
	}

    void RefreshView()
    {
        // Cleared before rebuilding, so the list is rebuilt once per InitView rather than every
        // frame.
        m_bInvalidate = false;
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(MapMarkService.instance.getAllMapMarkVO());
    }
 
}
