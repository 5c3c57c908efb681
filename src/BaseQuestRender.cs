/*
 * Group section in the base quest list. Its data is an object[2] of a group number and a
 * List<BaseQuestVO>; the number picks the header icon and title, and the list fills the nested
 * SimpleVList.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BaseQuestRender : ARender
{
    private Image m_pImage;
    private SimpleVList m_pSimpleVList;
    private Text m_pTitleText;

    public BaseQuestRender()
    {
    }

    private void Awake()
    {
        this.m_pImage = base.transform.Find("Panel_Title/Image").GetComponent<Image>();
        this.m_pSimpleVList = base.transform.GetComponent<SimpleVList>();
        this.m_pTitleText = base.transform.Find("Panel_Title/Text").GetComponent<Text>();
    }

    /// <summary>
    /// Draws at once when data arrives and clears _needRefreshView so the same data is not flagged
    /// for a second draw.
    /// </summary>
    protected override void onSetData()
    {
        this.refreshView();
        this._needRefreshView = false;
    }

    protected override void refreshView()
    {
        object[] arrData = this.data as object[];
        if (arrData != null && arrData.Length == 2)
        {
            // Group 3, for example, loads "icon/basequest/type_3" and the text key
            // "BaseQuestRender@Type3".
            this.m_pImage.sprite = TResources.loadSprite("icon/basequest/type_" + (int)arrData[0], "png");
            LM.setText(this.m_pTitleText, "BaseQuestRender@Type" + (int)arrData[0]);
            List<BaseQuestVO> pList = arrData[1] as List<BaseQuestVO>;
            if (pList!=null && pList.Count > 0)
            {
                this.m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(arrData[1] as List<BaseQuestVO>);
            }
            else
            {
                // A group with no quests removes its whole section.
                GameObject.Destroy(gameObject);
            }
        }
    }
}
