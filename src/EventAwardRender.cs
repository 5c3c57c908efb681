/*
 * Renders one reward tier: its one-based index, a price, and the tier expanded into item rows for
 * a SimpleVList on the same GameObject. A type 1 tier is a gift whose item strings are split into
 * ids and counts. A type 2 tier becomes a single row with count 1.
 */
using UnityEngine;
using data;
using System.Collections.Generic;
using UnityEngine.UI;

public class EventAwardRender : ARender
{
    private SimpleVList m_pSimpleVList;
    private Text m_pIndexText;
    private Text m_pPriceText;
    //-------------------------------
    void Awake()
    {        
        m_pIndexText = transform.Find("Panel_Info/Text_Index").GetComponent<Text>();
        m_pPriceText = transform.Find("Panel_Price/Text_Price").GetComponent<Text>();
        m_pSimpleVList = transform.GetComponent<SimpleVList>();
    }

    protected override void refreshView()
    {
        // renderOrder 0 shows as award 1, so the label is one-based.
        LM.setText(m_pIndexText, "com@AwardWithNum", renderOrder + 1);
        int[] pData = this.data as int[];
        if (pData != null && pData.Length == 4)
        {// 0 type,   1 id   2,point     3,now point
            List<object> pList = new List<object>();
            if (pData[0] == 1)
            {//活动礼包;
                EventGiftVO pGiftVO = EventGiftConfProxy.GetInstance.GetEventGiftVOByID(pData[1]);
                // The price is set only for type 1. Type 2 leaves whatever text the price label
                // already held.
                m_pPriceText.text = pGiftVO.nPrice.ToString("N0");
                foreach (string str in pGiftVO.pItemInfoList)
                {
                    // Each item string has the form "id_count". For example, "2001_5" becomes the
                    // row {1, 2001, 5, threshold, current}, the five-int layout that
                    // EventAwardSubRender reads.
                    string[] strSpt
                        = str.Split('_');
                    pList.Add(new int[] { 
                        pData[0],                    //0 类型
                        int.Parse(strSpt[0]),        //1 ID
                        int.Parse(strSpt[1]),        //2 数量
                        pData[2], pData[3] });       //3图标点, 4当前点
                }
            }
            else if (pData[0] == 2)
            {
                pList.Add(new int[] { pData[0], pData[1], 1, pData[2], pData[3] });
            }
            // An unknown type or a gift with no items assigns nothing, so the nested list keeps
            // its earlier rows.
            if (pList.Count > 0)
                m_pSimpleVList.dataProvider = pList;
        }
    }
}
