/*
 * Shows a popup of reward tiers. Create instantiates the prefab and Awake caches its list. Either
 * init method then feeds the list rows, each an int array of type, section min, section max and
 * award. OnCloseBtnClick destroys the popup.
 */
using System.Collections.Generic;
using data;
using UnityEngine;

public class EventAwardInfoView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;

    public static EventAwardInfoView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/event/EventAwardInfoView");
        GameObject pGameObject = Instantiate(pPrefab) as GameObject;
        return pGameObject.GetComponent<EventAwardInfoView>();
    }

    /// <summary>
    /// Each entry becomes one row, in the dictionary's enumeration order. For example, type 2 with
    /// section min 1, max 3 and award 100 gives {2, 1, 3, 100}. An empty dictionary leaves the list
    /// empty.
    /// </summary>
    public void InitView(int nType, Dictionary<RankSection, int> pRankSectionAndAwardDictionary)
    {
        List<object> pArray = new List<object>();
        foreach (var item in pRankSectionAndAwardDictionary)
        {
            pArray.Add(new int[] { nType, item.Key.min, item.Key.max, item.Value });
        }
        m_pSimpleVList.dataProvider = pArray;
    }

    /// <summary>
    /// Builds the same four-int row shape as InitView, but for a single tier, so the same list
    /// renders both.
    /// </summary>
    public void InitViewWithSingleGift(int nType, int nMin, int nMax, int nGift)
    {
        List<object> pArray = new List<object>();
        pArray.Add(new int[] { nType, nMin, nMax, nGift});
        m_pSimpleVList.dataProvider = pArray;
    }

    private void Awake()
    {
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
    }

    public void OnCloseBtnClick()
    {
        Destroy(this.gameObject);
    }
}
