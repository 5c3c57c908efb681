/*
 * Builds the reward list for an event. SetAwardData pairs each award id with the point threshold
 * at the same index and hands the rows to a child SimpleVList, in the four-int layout that
 * EventAwardRender reads.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventAwardPanel : MonoBehaviour 
{
    private SimpleVList m_pSimpleVList;
    private Text m_pInfo1;
    private Text m_pInfo2;
    private Text m_pTitle;
    private int m_nType;

    //---------------------------
    void Awake()
    {
        m_pSimpleVList = transform.Find("List").GetComponent<SimpleVList>();
        m_pTitle = transform.Find("Image/Text").GetComponent<Text>();
        m_pInfo1 = transform.Find("Text_Info1").GetComponent<Text>();
        m_pInfo2 = transform.Find("Text_Info2").GetComponent<Text>();
    }

    public void SetAwardData(int nType,string strTitle, string strInfo1, string strInfo2, List<int> pAwardIDList, List<int> pPointList, int nNowPoint)
    {
        // A missing list or lists of unequal length hide the whole panel, so no award is shown
        // against another award's threshold.
        if(pAwardIDList == null || pPointList == null || pAwardIDList.Count != pPointList.Count)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            m_nType = nType;
            m_pTitle.text = strTitle;
            m_pInfo1.text = strInfo1;
            m_pInfo2.text = strInfo2;
            List<object> pList = new List<object>();
            for(int i=0;i< pAwardIDList.Count;i++)
            {
                // Each row is {type, award id, threshold, current points}. For example, type 1,
                // award 501, threshold 1000 and 750 points give {1, 501, 1000, 750}.
                pList.Add(new int[] { m_nType, pAwardIDList[i], pPointList[i], nNowPoint });
            }
            // When both lists are empty, nothing is assigned and the previous dataProvider stays
            // in place.
            if(pList.Count > 0)
                m_pSimpleVList.dataProvider = pList;
        }
    }
}
