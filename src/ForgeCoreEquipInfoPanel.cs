/*
 * Shows the combined attributes and total duration of the core and parts selected in
 * ForgeCoreEquipSession. Show subscribes to the session's selection event and OnCloseBtnClick
 * unsubscribes; each change sets a flag so Update rebuilds once. RefreshView merges attribute
 * entries and fills the list with four-int rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ForgeCoreEquipInfoPanel : MonoBehaviour
{
	private SimpleVList m_pSimpleVList;
	private Text m_pTime1Text;
	private Text m_pTime2Text;
	private bool m_bInvalidate;

	public ForgeCoreEquipInfoPanel()
	{}

	private void Awake()
	{
		m_pSimpleVList = transform.Find("Mask/List").GetComponent<SimpleVList>();
		m_pTime1Text = transform.Find("Text_Time1").GetComponent<Text>();
		m_pTime2Text = transform.Find("Text_Time2").GetComponent<Text>();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		ForgeCoreEquipSession.GetInstance.addEventListener(ForgeCoreEquipSession.ON_SELECT_CHANGE, OnSelectPartChange);	
		m_bInvalidate = true;
	}
	
	private void OnSelectPartChange(TEvent pEvent)
	{
		m_bInvalidate = true;
	}

	private void Update()
	{
		if (m_bInvalidate)
		{
			RefreshView();
		}
	}

	private void RefreshView()
	{
		m_bInvalidate = false;
		List<int> funcList = new List<int>();
		List<int> paramList = new List<int>();
		List<int> upperList = new List<int>();
		List<int> lowerList = new List<int>();
		int duration = 0;
		// A core must be selected. The parameter and limit lists are read at pFuncList's indexes,
		// so they must be at least as long, and the parts below follow the same rule.
		ForgeCoreVO coreVO = ForgeCoreEquipSession.GetInstance.pForgeCoreVO;
		for (int i = 0; i < coreVO.pFuncList.Count; i++)
		{
			// IndexOf finds the first entry with the same function. It merges only when that
			// entry's current parameter equals the incoming one, summing the parameter and both
			// limits. Example: two entries of function 5 with parameter 10 and limits 1 to 3
			// become one row 5, 20, 2, 6.
			int index = funcList.IndexOf(coreVO.pFuncList[i]);
			if (index != -1 && paramList[index] == coreVO.pFuncParamList[i])
			{
				paramList[index] = paramList[index] + coreVO.pFuncParamList[i];
				lowerList[index] = lowerList[index] + coreVO.pLowerLimit[i];
				upperList[index] = upperList[index] + coreVO.pUpperLimit[i];
			}
			else
			{
				funcList.Add(coreVO.pFuncList[i]);
				paramList.Add(coreVO.pFuncParamList[i]);
				lowerList.Add(coreVO.pLowerLimit[i]);
				upperList.Add(coreVO.pUpperLimit[i]);
			}
		}
		// Duration sums the core's nDuration and every part's.
		duration += coreVO.nDuration;
		List<ForgePartVO> partList = ForgeCoreEquipSession.GetInstance.pForgePartVOList;
		foreach (ForgePartVO partVO in partList)
		{
			for (int j = 0; j < partVO.pFuncList.Count; j++)
			{
				int index = funcList.IndexOf(partVO.pFuncList[j]);
				if (index != -1 && paramList[index] == partVO.pFuncParamList[j])
				{
					paramList[index] = paramList[index] + partVO.pFuncParamList[j];
					lowerList[index] = lowerList[index] + partVO.pLowerLimit[j];
					upperList[index] = upperList[index] + partVO.pUpperLimit[j];
				}
				else
				{
					funcList.Add(partVO.pFuncList[j]);
					paramList.Add(partVO.pFuncParamList[j]);
					lowerList.Add(partVO.pLowerLimit[j]);
					upperList.Add(partVO.pUpperLimit[j]);
				}
			}
			duration += partVO.nDuration;
		}
		LM.setText(m_pTime1Text, "ForgeCoreEquipView@Text_Time1", DateUtil.getTimeStr(duration));
		// Both time texts show the same total.
		LM.setText(m_pTime2Text, "ForgeCoreEquipView@Text_Time2", DateUtil.getTimeStr(duration));
		List<object> attrList = new List<object>();
		for (int i = 0, length = funcList.Count; i < length; i++)
		{
			// Row layout: function, parameter, lower limit, upper limit.
			attrList.Add(new int[] { funcList[i], paramList[i], lowerList[i], upperList[i] });
		}        
		m_pSimpleVList.dataProvider = attrList;
	}
	
	public void OnCloseBtnClick()
	{
		ForgeCoreEquipSession.GetInstance.removeEventListener(ForgeCoreEquipSession.ON_SELECT_CHANGE, OnSelectPartChange);
		gameObject.SetActive(false);
	}
}
