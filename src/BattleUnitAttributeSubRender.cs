/*
 * Draws one attribute row as a name text and a value text, with the branch picked by the row
 * object's type. Tech and buff entries resolve a function id through FucDescConf, and their value
 * is shown as a flat or percent bonus. Building entries show only their build function's
 * description, and jewels show only their name.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleUnitAttributeSubRender : ARender
{
    Text m_pNameText;
    Text m_pValueText;

	void Awake ()
    {
        m_pNameText = GetTText("Text_Name");
        m_pValueText = GetTText("Text_Value");
	}

    protected override void refreshView()
    {
        if (data is TecAdvancedVO || data is data.BufStatusInfo)
        {
            int nFuncID = 0;
            int nValue = 0;

            if (data is TecAdvancedVO)
            {
                nFuncID = (data as TecAdvancedVO).tecFuc;
                nValue = (data as TecAdvancedVO).param1;
            }
            else if (data is data.BufStatusInfo)
            {
                nFuncID = (data as data.BufStatusInfo).func;
                nValue = (data as data.BufStatusInfo).value;

                DebugUtil.Log("BufStatusInfo - ID : " + nFuncID + " Value : " + nValue + " Param : " + (data as data.BufStatusInfo).func_param);
            }

            // A missing description blanks both texts and stops, so an unknown id gives an empty
            // row instead of leftover text.
            FucDescVO pFuncDescVO = FucDescConf.instance.getFucDescVOByID(nFuncID);

            if (pFuncDescVO == null)
            {
                m_pNameText.text = string.Empty;
                m_pValueText.text = string.Empty;
                return;
            }
            // With paramType 2 the description is filled with the session unit's id, and with any
            // other value with its type.
            if (pFuncDescVO.paramType == 2)
            {
                m_pNameText.text = pFuncDescVO.GetReplaceDesc(0, BattleUnitAttributeSession.GetInstance.pBattleUnitVO.id, true);
            }
            else
                m_pNameText.text = pFuncDescVO.GetReplaceDesc(0, BattleUnitAttributeSession.GetInstance.pBattleUnitVO.type, true);

            // Percent values are kept in hundredths: 250 becomes 2.5 and shows as "+2.5%".
            if (pFuncDescVO.isPercent)
            {
                m_pValueText.text = "+" + (nValue * 0.01) + "%";
            }
            else
            {
                m_pValueText.text = "+" + nValue;
            }
        }
        else if (data is BuildingVO)
        {
            FucDescVO pFuncDescVO = FucDescConf.instance.getFucDescVOByID((data as BuildingVO).advancedVO.buildFuc);

            if (pFuncDescVO == null)
            {
                m_pNameText.text = string.Empty;
                m_pValueText.text = string.Empty;
                return;
            }

            m_pNameText.text = pFuncDescVO.GetReplaceDesc(0, 0, true);
            m_pValueText.text = string.Empty;
        }
        else if (data is ForgeJewelVO)
        {
            m_pNameText.text = (data as ForgeJewelVO).strName;
            m_pValueText.text = string.Empty;
        }
    }
}
