/*
 * Supplies the title, the body text and the button actions for the defence system's progress bar.
 * GetText first rebuilds the list of units in progress, which also refreshes the total it prints.
 * It then picks training or repairing wording by progress type. Cancel goes to the service and
 * accelerate goes to HandleDefenceSystemAccCommand.
 */
using System.Collections.Generic;

/// <summary>
/// 训练建造进度条
/// </summary>
public class DefenceSystemProgressPanel : ProgressPanel
{

    /// <summary>
    /// Sum of num over the chosen doing_info list. GetBattleUnitVOList resets it on each call, so
    /// GetText must call that method before reading it.
    /// </summary>
    private int m_nTotalNum;

    protected override List<string> GetText(data.ProgressInfo pProgressInfo)
    {
        List<BattleUnitVO> list = GetBattleUnitVOList(pProgressInfo);
        string lTitle = string.Empty;
        string lText = string.Empty;
        if (pProgressInfo.type == data.ProgressType.DefenceProgrss)
        {
            lTitle = LM.getText("com@Training");
            if (list.Count > 0)
            {
                // For example, doing_info entries with num 3 and 2 give "<first unit name> x 5";
                // only the first unit's name is shown.
                lText = (list[0].name + " x " + m_nTotalNum);
            }
            else
            {
                lText = LM.getText("com@Training");
            }
        }
        else
        {
            lTitle = LM.getText("com@Repairing");
            if (list.Count > 0)
            {
                lText = (LM.getText("com@Repairing") + " x " + m_nTotalNum);
            }
            else
            {
                lText = LM.getText("com@Repairing");
            }
        }
        List<string> textList = new List<string>();
        textList.Add(lTitle);
        textList.Add(lText);
        return textList;
    }

    protected override void OnCancleBtnClick(data.ProgressInfo pProgressInfo)
    {
        TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.CancelProgress(pProgressInfo);
    }

    protected override void OnAccBtnClick(data.ProgressInfo pProgressInfo)
    {
        new HandleDefenceSystemAccCommand().excute(pProgressInfo);
    }

    private List<BattleUnitVO> GetBattleUnitVOList(data.ProgressInfo pProgressInfo)
    {
        m_nTotalNum = 0;
        if (pProgressInfo == null)
        {
            return null;
        }
        List<BattleUnitVO> lList = new List<BattleUnitVO>();
        // The empty check keeps int.Parse from running on an empty param. A value of 12 reads the
        // tactics_missile queue, and anything else reads the defence_info queue.
        if (pProgressInfo.param != string.Empty && int.Parse(pProgressInfo.param) == 12)
        {
            foreach (data.DefenceInfo lDefenceInfo in LoginService.Instance.loginInfo.home_user_data.tactics_missile.doing_info)
            {
                lList.Add(BattleUnitProxy.instance.getUnitVOByID(lDefenceInfo.id));
                m_nTotalNum += lDefenceInfo.num;
            }
        }
        else
        {
            foreach (data.DefenceInfo lDefenceInfo in LoginService.Instance.loginInfo.home_user_data.defence_info.doing_info)
            {
                lList.Add(BattleUnitProxy.instance.getUnitVOByID(lDefenceInfo.id));
                m_nTotalNum += lDefenceInfo.num;
            }
        }
        return lList;
    }
}
