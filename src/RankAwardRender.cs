/*
 * Renders one rank reward tier from a four-int row {type, low rank, high rank, id}. The title
 * shows a single rank or a range, and the rewards become three-int rows for a SimpleVList on the
 * same GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RankAwardRender : ARender 
{
    private SimpleVList m_pSimpleVList;
    private Text m_pTitleText;

    //---------------------------------
    void Awake()
    {
        m_pTitleText = transform.Find("Text_Title").GetComponent<Text>();
        m_pSimpleVList = transform.GetComponent<SimpleVList>();
    }

    protected override void refreshView()
    {
        int[] pData = this.data as int[];
        if(pData != null && pData.Length == 4)
        {//0 type,    1 下限,     2,上限,        3,ID
            string strRank = string.Empty;
            // Equal bounds show a single rank, so {1, 1, 1, id} shows "1" while {1, 4, 10, id}
            // shows "4~10".
            if (pData[1] == pData[2])
            {
                strRank = pData[1].ToString();
            }
            else { 
                strRank = pData[1].ToString() + "~" + pData[2].ToString();
            }
            LM.setText(m_pTitleText, "RankAwardRender@Text_Title", strRank);

            List<object> pList = new List<object>();
            if(pData[0] == 1)
            {//礼包
                EventGiftVO pGiftVO = EventGiftConfProxy.GetInstance.GetEventGiftVOByID(pData[3]);
                foreach (string str in pGiftVO.pItemInfoList)
                {
                    // Each type 1 gift item "id_count" becomes {1, id, count}. Type 2 instead adds
                    // one row {2, id, 0} with a count of 0.
                    string[] strSpt
                        = str.Split('_');
                    pList.Add(new int[] {
                        pData[0],                    //0 类型
                        int.Parse(strSpt[0]),        //1 ID
                        int.Parse(strSpt[1]) });     //2数量
                }
            }else if(pData[0] == 2){//军团礼包
                pList.Add(new int[] { pData[0], pData[3], 0 });
            }
            // An unknown type or a gift with no items assigns nothing, so the list keeps its
            // earlier rows.
            if (pList.Count > 0)
                m_pSimpleVList.dataProvider = pList;
        }
    }
}
