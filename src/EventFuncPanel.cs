/*
 * Lists the event's scoring functions with the points each one gives. It pairs two parallel lists
 * into {function id, points} rows for a SimpleVList on the same GameObject, and hides the panel
 * when either list is missing or the lengths differ.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventFuncPanel : MonoBehaviour 
{
    private SimpleVList m_pSimpleVList;

    //--------------------------------
    void Awake()
    {
        m_pSimpleVList = transform.GetComponent<SimpleVList>();
    }


    public void SetFuncInfo(List<int> pFuncList, List<int> pPointList)
    {
        if (pFuncList == null || pPointList == null || pFuncList.Count != pPointList.Count)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            List<object> pList = new List<object>();
            for(int i=0;i< pFuncList.Count;i++)
            {
                pList.Add(new int[] { pFuncList[i], pPointList[i] });
            }
            // When both lists are empty, nothing is assigned and the earlier rows stay.
            if (pList.Count > 0)
                m_pSimpleVList.dataProvider = pList;
        }
    }
}
