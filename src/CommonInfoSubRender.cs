/*
 * Draws one row of the building detail list from either a BuildingScaleVO or a BuildPrivilegeVO
 * held in the ARender data. Awake caches the five cells and the row's original preferred height.
 * refreshView restores that height, fills and shows the cells, then tints every column Image with
 * one colour whose alpha alternates by renderOrder. The row matching the building in
 * CommonInfoSession gets its own Image enabled and transparent columns. Rows holding other data
 * types are left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通用的建筑详情弹窗中的Render
/// </summary>
public class CommonInfoSubRender : ARender
{
	private LayoutElement m_pLayoutElement;

	private Text m_pColumn1Value;
	private Text m_pColumn2Value;
	private Text m_pColumn3Value;
	private Text m_pColumn4Value;
	private Text m_pColumn5Value;
	
	private Transform m_pColumn1;
	private Transform m_pColumn2;
	private Transform m_pColumn3;
	private Transform m_pColumn4;
	private Transform m_pColumn5;

	private float m_fOriginPreferredHeight;
	
	private void Awake()
	{
		m_pColumn1 = transform.Find("Column1");
		m_pColumn1Value = m_pColumn1.Find("Txt").GetComponent<Text>();
		m_pColumn2 = transform.Find("Column2");
		m_pColumn2Value = m_pColumn2.Find("Txt").GetComponent<Text>();
		m_pColumn3 = transform.Find("Column3");
		m_pColumn3Value = m_pColumn3.Find("Txt").GetComponent<Text>();
		m_pColumn4 = transform.Find("Column4");
		m_pColumn4Value = m_pColumn4.Find("Txt").GetComponent<Text>();
		m_pColumn5 = transform.Find("Column5");
		m_pColumn5Value = m_pColumn5.Find("Txt").GetComponent<Text>();
		m_pLayoutElement = transform.GetComponent<LayoutElement>();
		m_fOriginPreferredHeight = m_pLayoutElement.preferredHeight;
	}

    /**** @brief 布局列表  *********/
    protected override void onSetData()
    {
        refreshView();
        _needRefreshView = false;
    }

    

	protected override void refreshView()
	{
		// Reset first so the extra height added for a two-line privilege does not pile up when the
		// same row is refreshed again.
		m_pLayoutElement.preferredHeight = m_fOriginPreferredHeight;

		Color columnColor;
		if(data is BuildingScaleVO)
		{
			BuildingScaleVO tData = data as BuildingScaleVO;
			m_pColumn1Value.text = tData.pBuildAdvancedVO.level.ToString();
			
			m_pColumn2.gameObject.SetActive(tData.bHasRecover || tData.bHasResource1);
			m_pColumn3.gameObject.SetActive(tData.bHasScale || tData.bHasResource2);
			m_pColumn4.gameObject.SetActive(tData.bHasResource3);
			m_pColumn5.gameObject.SetActive(tData.bHasResource4 || tData.bHasRate);
			
			// Later checks overwrite earlier ones in the same cell: a resource value replaces
			// recover in Column2 and scale in Column3, and rate replaces the fourth resource in
			// Column5.
			if(tData.bHasRecover)
			{
				m_pColumn2Value.text = tData.nRecover.ToString();
			}
			if(tData.bHasScale)
			{
				// N0 prints a whole number with group separators, e.g. 12345 as 12,345 in an
				// English culture.
				m_pColumn3Value.text = tData.nScale.ToString("N0");
			}
			if(tData.bHasResource1)
			{
				m_pColumn2Value.text = tData.nResource1.ToString("N0");
			}
			if(tData.bHasResource2)
			{
				m_pColumn3Value.text = tData.nResource2.ToString("N0");
			}
			if(tData.bHasResource3)
			{
				m_pColumn4Value.text = tData.nResource3.ToString("N0");
			}
			if(tData.bHasResource4)
			{
				m_pColumn5Value.text = tData.nResource4.ToString("N0");
			}
			if(tData.bHasRate)
			{
				// nRate is scaled by 0.01 and truncated: 1550 gives 15.5, cast to 15, shown as
				// 15%.
				m_pColumn5Value.text = ((int)(0.01 * tData.nRate)).ToString() + "%";
			}
			
			columnColor = Color.white;
			// Even render orders get transparent column backgrounds and odd ones opaque white,
			// which stripes the list.
			if(renderOrder%2 ==0)
			{
				columnColor = new Color(columnColor.r, columnColor.g, columnColor.b, 0);
			}
			else
			{
				columnColor = new Color(columnColor.r, columnColor.g, columnColor.b, 1);
			}
			// The row at the building's current level enables the row Image and clears the column
			// tint.
			if(tData.pBuildAdvancedVO.level == CommonInfoSession.GetInstance.pBuildingVO.advancedVO.level)
			{
				columnColor = new Color(columnColor.r, columnColor.g, columnColor.b, 0);
				transform.GetComponent<Image>().enabled = true;
			}
			else
			{
				transform.GetComponent<Image>().enabled = false;
			}
		}
		else if(data is BuildPrivilegeVO)
		{
			BuildPrivilegeVO tData = data as BuildPrivilegeVO;
			m_pColumn3.gameObject.SetActive(false);
			m_pColumn4.gameObject.SetActive(false);
			m_pColumn5.gameObject.SetActive(false);
			
			// A privilege whose id has no advanced building config removes its row.
			BuildAdvancedVO tBAVO = BuildConfProxy.instance.getBuildAdvancedVOByID(tData.id);
			if(tBAVO == null)
			{
				Destroy(gameObject);
				return;
			}
			m_pColumn1Value.text = tBAVO.level.ToString();
			m_pColumn2Value.text = tData.desc();
			// Looks for a literal backslash followed by n in str, not a newline character, and
			// doubles the height for it; the text shown comes from desc().
			if(tData.str.IndexOf("\\n") != -1)
			{
				m_pLayoutElement.preferredHeight += m_fOriginPreferredHeight;
			}
			
			columnColor = Color.white;
			if(renderOrder%2 ==0)
			{
				columnColor = new Color(columnColor.r, columnColor.g, columnColor.b, 0);
			}
			else
			{
				columnColor = new Color(columnColor.r, columnColor.g, columnColor.b, 1);
			}
			
			// Highlights the highest unlocked perk tier. That is the tier at or below the current
			// level whose next tier is still above it, or which is the top level. Rows above the
			// current level are not highlighted.
			if(tBAVO.level <= CommonInfoSession.GetInstance.pBuildingVO.advancedVO.level)
			{	
				// For example, at current level 7 with tiers at levels 1, 5 and 10, the level 5
				// row is highlighted because its next tier 10 exceeds 7, while level 1 is not
				// because its next tier 5 does not.
				if(tBAVO.isMaxLevel || 
				(tBAVO.nextLevelBuildingID != 0 && BuildConfProxy.instance.getBuildAdvancedVOByID(tBAVO.nextLevelBuildingID).level > CommonInfoSession.GetInstance.pBuildingVO.advancedVO.level) )
				{
					columnColor = new Color(columnColor.r, columnColor.g, columnColor.b, 0);
					transform.GetComponent<Image>().enabled = true;
				}
				else
				{
					transform.GetComponent<Image>().enabled = false;
				}
			}
			else
			{
				transform.GetComponent<Image>().enabled = false;
			}
		}
		else
		{
			return;
		}
		// Applied to all five columns, hidden ones included.
		m_pColumn1.GetComponent<Image>().color = columnColor;
		m_pColumn2.GetComponent<Image>().color = columnColor;
		m_pColumn3.GetComponent<Image>().color = columnColor;
		m_pColumn4.GetComponent<Image>().color = columnColor;
		m_pColumn5.GetComponent<Image>().color = columnColor;
	}
}
