/*
 * Renders one buff-type group: a title taken from the type of the first entry, and a sub-list of
 * that group's buffs sorted so active ones come first, with ties broken by ascending buff ID.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using System.Linq;
using UnityEngine.UI;

public class BuffRender : ARender
{
    private Text m_pTitleText;
	private SimpleVList m_pSimpleVList;

	void Awake()
	{
        this.m_pTitleText = this.GetTText ("Panel/Text");
		this.m_pSimpleVList = transform.GetComponent<SimpleVList> ();
	}
	protected override void refreshView()
	{
		List<BuffAdvancedVO> pBuffList = this.data as List<BuffAdvancedVO>;

        // Enumerable.First throws on an empty list, so each group passed in needs at least one
        // entry.
        BuffAdvancedVO pBuffAdvancedVO = pBuffList.First();

        LM.setText(this.m_pTitleText, "com@BuffType" + pBuffAdvancedVO.pBuffVO.nType);

        //在这里进行排序
        pBuffList.Sort(delegate(BuffAdvancedVO a, BuffAdvancedVO b)
        {
            int nScoreA = 0;
            int nScoreB = 0;
            if (a.bIsActive) 
                nScoreA += 100;
            if (b.bIsActive )
                nScoreB += 100;
            if (nScoreA == nScoreB)
            {
                return (a.pBuffVO.nID.CompareTo(b.pBuffVO.nID));
            }

            return -(nScoreA.CompareTo(nScoreB));

        });

		this.m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier ( pBuffList );

    }

}
