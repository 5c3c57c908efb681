/*
 * The full buff window, listing one group for each buff type from 1 to 4. It rebuilds whenever
 * ON_BUFF_CHANGE fires, through a dirty flag that Update consumes. InitView sets the view to
 * return to and which type goes first.
 */
using UnityEngine;
using data;
using System.Collections.Generic;

public class BuffView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;
    private int m_nIndex;
    private bool m_bInvalidate;
    


    public static BuffView Create()
    {
        GameObject pPerfab = Resources.Load<GameObject>("ui/buff/BuffView");

        GameObject pGameObject = GameObject.Instantiate(pPerfab) as GameObject;

        return pGameObject.GetComponent<BuffView>();
    }

    public void InitView(GameObject pPreView = null, int nIndex = 0)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        m_nIndex = nIndex;
        // The first draw waits for Update, so the list is rebuilt only once per frame even when
        // InitView and an event arrive together.
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pSimpleVList = this.GetTUI<SimpleVList>("Panel/Mask/List");
        BuffService.GetInstance.AddEventListener("ON_BUFF_CHANGE", OnBuffChange);
    }

    private void OnBuffChange(TEvent pTEvent)
    {
        m_bInvalidate = true;
    }

	// Update is called once per frame
	void Update () {
	
        if (m_bInvalidate)
            RefreshView();
	}

    private void RefreshView()
    {
        m_bInvalidate = false;
        List<List<BuffAdvancedVO>> pListOfList = new List<List<BuffAdvancedVO>>();

        List<int> pTypeList =  new List<int>() { 1, 2, 3, 4 };
        // Indices outside 1 to 4, including the default 0, keep the natural order; otherwise that
        // type moves to the front. For example, index 3 gives the order 3, 1, 2, 4.
        if (m_nIndex > 0 && m_nIndex < 5)
        {
            pTypeList.Remove(m_nIndex);
            pTypeList.Insert(0, m_nIndex);
        }
        foreach (int nType in pTypeList )
        {
            pListOfList.Add(BuffService.GetInstance.GetBuffAdvancedVOListByType(nType));
        }
        m_pSimpleVList.dataProvider =  DataProviderUtil.getDataProvier( pListOfList );
    }

    void OnDestroy()
    {
        BuffService.GetInstance.RemoveEventListener("ON_BUFF_CHANGE", OnBuffChange);
    }
}
