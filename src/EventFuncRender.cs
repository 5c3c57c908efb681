/*
 * Renders one {function id, points} row. The name comes from EventFuncConfProxy by id, and the
 * points, grouped with N0, fill the "com@PointAndNum" text. A row whose length is not two leaves
 * both labels unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventFuncRender : ARender 
{
    private Text m_pNameText;
    private Text m_pPointText;

    //-------------------------------
    void Awake()
    {
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
        m_pPointText = transform.Find("Text_Point").GetComponent<Text>();
    }

    protected override void refreshView()
    {
        int[] pData = this.data as int[];
        if(pData != null && pData.Length == 2)
        {
            m_pNameText.text = EventFuncConfProxy.GetInstance.GetEventFuncVOByID(pData[0]).strName;
            LM.setText(m_pPointText, "com@PointAndNum", pData[1].ToString("N0"));
        }
    }
}
