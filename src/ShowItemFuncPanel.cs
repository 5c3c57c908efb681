/*
 * Lists an item's function rows. Setting pData only marks the panel dirty; the next Update redraws
 * once, so rows appear on the frame after assignment. RefreshView unwraps Advanced wrappers and
 * zips the VO's parallel lists into one int array per index. Cores and parts give four values per
 * row, jewels and equipment give three. Material data matches no branch, so the list keeps its
 * previous rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowItemFuncPanel : MonoBehaviour
{
	private object m_pData;

	private SimpleVList m_pFuncVList;

	private bool m_bNeedRefreshView;

	public object pData
	{
		get
		{
			return m_pData;
		}
		set
		{
			m_pData = value;
			m_bNeedRefreshView = true;
		}
	}

	private void Awake()
	{
		m_pFuncVList = base.transform.Find("List").GetComponent<SimpleVList>();
	}

	/// <summary>
	/// Clearing the flag before RefreshView means an assignment made during the redraw is not lost.
	/// </summary>
	private void Update()
	{
		if (m_bNeedRefreshView)
		{
			m_bNeedRefreshView = false;
			RefreshView();
		}
	}

	private void RefreshView()
	{
		if (m_pData is ForgeCoreVO)
		{
			SetForgeCoreVO(m_pData as ForgeCoreVO);
		}
		else if (m_pData is ForgePartVO)
		{
			SetForgePartVO(m_pData as ForgePartVO);
		}
		else if (m_pData is ForgeJewelVO)
		{
			SetForgeJewelVO(m_pData as ForgeJewelVO);
		}
		else if (m_pData is EquipmentVO)
		{
			SetEquipmentVO(m_pData as EquipmentVO);
		}
		else if (m_pData is ForgeCoreAdvancedVO)
		{
			SetForgeCoreVO((m_pData as ForgeCoreAdvancedVO).pForgeCoreVO);
		}
		else if (m_pData is ForgePartAdvancedVO)
		{
			SetForgePartVO((m_pData as ForgePartAdvancedVO).pForgePartVO);
		}
		else if (m_pData is ForgeJewelAdvancedVO)
		{
			SetForgeJewelVO((m_pData as ForgeJewelAdvancedVO).pForgeJewelVO);
		}
		else if (m_pData is EquipmentAdvancedVO)
		{
			SetEquipmentVO((m_pData as EquipmentAdvancedVO).pEquipmentVO);
		}
	}

	private void SetForgeCoreVO(ForgeCoreVO pForgeCoreVO)
	{
		int[] arrParam = null;
		int[] arrParam2 = null;
		int[] arrParam3 = null;
		int[] arrParam4 = null;
		// Example: pFuncList [5,7], pFuncParamList [10,20], pLowerLimit [1,2] and pUpperLimit
		// [3,4] give the rows {5,10,1,3} and {7,20,2,4}.
		arrParam = pForgeCoreVO.pFuncList.ToArray();
		arrParam2 = pForgeCoreVO.pFuncParamList.ToArray();
		arrParam3 = pForgeCoreVO.pLowerLimit.ToArray();
		arrParam4 = pForgeCoreVO.pUpperLimit.ToArray();
		SetParam(arrParam, arrParam2, arrParam3, arrParam4);
	}

	private void SetForgePartVO(ForgePartVO pForgePartVO)
	{
		int[] arrParam = null;
		int[] arrParam2 = null;
		int[] arrParam3 = null;
		int[] arrParam4 = null;
		arrParam = pForgePartVO.pFuncList.ToArray();
		arrParam2 = pForgePartVO.pFuncParamList.ToArray();
		arrParam3 = pForgePartVO.pLowerLimit.ToArray();
		arrParam4 = pForgePartVO.pUpperLimit.ToArray();
		SetParam(arrParam, arrParam2, arrParam3, arrParam4);
	}

	private void SetForgeJewelVO(ForgeJewelVO pForgeJewelVO)
	{
		int[] arrParam = null;
		int[] arrParam2 = null;
		int[] arrParam3 = null;
		arrParam = pForgeJewelVO.pFuncList.ToArray();
		arrParam2 = pForgeJewelVO.pFuncParamList.ToArray();
		// For jewels, the third value comes from pParamList rather than a lower limit.
		arrParam3 = pForgeJewelVO.pParamList.ToArray();
		SetParam(arrParam, arrParam2, arrParam3);
	}

	private void SetEquipmentVO(EquipmentVO pEquipmentVO)
	{
		int[] arrParam = null;
		int[] arrParam2 = null;
		int[] arrParam3 = null;
		// Equipment rows take funcLower as the third value and have no fourth.
		arrParam = pEquipmentVO.func.ToArray();
		arrParam2 = pEquipmentVO.funcParam.ToArray();
		arrParam3 = pEquipmentVO.funcLower.ToArray();
		SetParam(arrParam, arrParam2, arrParam3);
	}

	/// <summary>
	/// The row count follows arrParam1's length, and the other arrays must be at least as long or
	/// indexing throws. A null arrParam1 leaves the list unchanged.
	/// </summary>
	private void SetParam(int[] arrParam1, int[] arrParam2, int[] arrParam3)
	{
		List<object> list = new List<object>();
		if (arrParam1 != null)
		{
			int num = arrParam1.Length;
			for (int i = 0; i < num; i++)
			{
				list.Add(new int[3]
				{
					arrParam1[i],
					arrParam2[i],
					arrParam3[i]
				});
			}
			m_pFuncVList.dataProvider = list;
		}
	}

	/// <summary>
	/// Same rule as the three-array form, with four values per row.
	/// </summary>
	private void SetParam(int[] arrParam1, int[] arrParam2, int[] arrParam3, int[] arrParam4)
	{
		List<object> list = new List<object>();
		if (arrParam1 != null)
		{
			int num = arrParam1.Length;
			for (int i = 0; i < num; i++)
			{
				list.Add(new int[4]
				{
					arrParam1[i],
					arrParam2[i],
					arrParam3[i],
					arrParam4[i]
				});
			}
			m_pFuncVList.dataProvider = list;
		}
	}
}
