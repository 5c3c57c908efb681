/*
 * Supplies the repair center's progress texts and speed-up action to the base ProgressPanel.
 * GetText counts the troops in the home data's hospital repair list: the first text is always the
 * repairing label, and the second adds " x " and the total, so entries of 3 and 2 give x 5.
 * OnAccBtnClick hands the progress to HandleRepairCenterAccCommand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;
using clientProto;
public class RepairCenterProgressPanel :ProgressPanel
{
    private int m_nTotalNum;
    protected override List<string> GetText(ProgressInfo pProgressInfo)
    {
        List<BattleUnitVO> pList = GetBattleUnitVOList(pProgressInfo);
        string strFirstText = string.Empty;
        string strSecondText = string.Empty;
        strFirstText = LM.getText("com@Repairing");

        if (pList != null && pList.Count > 0)
        {
            strSecondText = LM.getText("com@Repairing") + " x " + m_nTotalNum;

        }
        else
        {
            strSecondText = LM.getText("com@Repairing");
        }

        return new List<string> { strFirstText, strSecondText };
    }

    protected override void OnAccBtnClick(ProgressInfo pProgressInfo)
    {
        new HandleRepairCenterAccCommand().excute(pProgressInfo);
    }

    private List<BattleUnitVO> GetBattleUnitVOList(ProgressInfo pProgressInfo)
    {
        // Reset and filled here, so GetText must call this before reading it; the troops come from
        // login data, and pProgressInfo is only checked for null.
        m_nTotalNum = 0;
        if (pProgressInfo == null)
        {
            return null;
        }
        List<BattleUnitVO> pList = new List<BattleUnitVO>();

        foreach (ArmyDesc pArmydesc in LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info.repear_army)
        {
            pList.Add(BattleUnitProxy.instance.getUnitVOByID(pArmydesc.soldier_type));
            m_nTotalNum += pArmydesc.soldier_num;
        }
        return pList;

    }
}
