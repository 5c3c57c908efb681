/*
 * Fills an attribute panel from the list held in data. The list's element type picks a localized
 * title, and the list becomes the vertical list's data provider. The panel destroys its own
 * GameObject when the provider ends up null or empty. The four element types are the same ones
 * BattleUnitAttributeSubRender draws.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BattleUnitAttributeRender : ARender
{
    SimpleVList m_pList;
    Text m_pTitle;

	void Awake ()
	{
        m_pList = transform.GetComponent<SimpleVList>();
        m_pTitle = GetTText("Panel/Text_Desc");
	}

    protected override void refreshView()
    {

        if (data is List<TecAdvancedVO>)
        {
            LM.setText(m_pTitle, "ConfirmResearchView@researchBtn");
            m_pList.dataProvider = DataProviderUtil.getDataProvier(data as List<TecAdvancedVO>);
        }
        else if (data is List<BuildingVO>)
        {
            LM.setText(m_pTitle, "com@buildingSkill");
            // Building lists are cut to their first entry in place, so the caller's list shrinks
            // too; with 3 buildings, RemoveRange(1, 2) leaves one.
            if ((data as List<BuildingVO>).Count > 1)
                (data as List<BuildingVO>).RemoveRange(1, (data as List<BuildingVO>).Count - 1);
            m_pList.dataProvider = DataProviderUtil.getDataProvier(data as List<BuildingVO>);
        }
        else if (data is List<ForgeJewelVO>)
        {
            LM.setText(m_pTitle, "com@Jewel");
            m_pList.dataProvider = DataProviderUtil.getDataProvier(data as List<ForgeJewelVO>);
        }
        else if (data is List<data.BufStatusInfo>)
        {
            LM.setText(m_pTitle, "com@heroSkill");
            m_pList.dataProvider = DataProviderUtil.getDataProvier(data as List<data.BufStatusInfo>);
        }

        if (m_pList.dataProvider == null || m_pList.dataProvider.Count == 0)
        {
            Destroy(this.gameObject);
        }
    }
}
