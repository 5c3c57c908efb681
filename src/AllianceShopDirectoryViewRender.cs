/*
 * Renders one row of the directory list: a title taken from the type of the row's first item, plus
 * a nested list of the row's items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceShopDirectoryViewRender : ARender
{
    SimpleVList m_pSimpleVList;
    Text m_pTitleText;

    public AllianceShopDirectoryViewRender()
    {

    }

    private void Awake()
    {
        m_pSimpleVList = transform.GetComponent<SimpleVList>();
        m_pTitleText = transform.Find("Panel_Title/Text_Title").GetComponent<Text>();
    }

    protected override void onSetData()
    {
        refreshView();

        // Clears the base class's _needRefreshView after refreshing directly, so the refresh is
        // not repeated.
        _needRefreshView = false;
    }

    protected override void refreshView()
    {
        // Data that is not an item list, or is an empty one, makes the row destroy its own
        // GameObject. Otherwise the title key is the type number appended to
        // "com@AllianceShopType", so type 2 gives com@AllianceShopType2.
        List<AllianceShopItemVO> tList = this.data as List<AllianceShopItemVO>;
        if(tList != null && tList.Count > 0)
        {
            AllianceShopItemVO tAllianceShopItemVO = tList[0];
            LM.setText(m_pTitleText, "com@AllianceShopType" + tAllianceShopItemVO.nType);

            m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(tList);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
