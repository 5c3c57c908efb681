/*
 * Draws one troop row: the unit name with its count, and the row's total cost.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

/// <summary>
/// 兵营的AllInfo，部队信息的子项
/// </summary>
public class MilitaryFactoriesInfoSubRender : MonoBehaviour
{
    private Text m_pText1;
    private Text m_pText2;

    void Awake()
    {
        m_pText1 = this.transform.Find("Column1/Text").GetComponent<Text>();
        m_pText2 = this.transform.Find("Column2/Text").GetComponent<Text>();
    }

    public void SetData(ArmyDesc pArmyDesc)
    {
        BattleUnitVO mBattleUnitVO = BattleUnitProxy.instance.getUnitVOByID(pArmyDesc.soldier_type);		
        m_pText1.text = mBattleUnitVO.name + " : (" + pArmyDesc.soldier_num.ToString("N0") + ")";
        // Cost is the per-unit resourceCost times the count, so 30 × 1000 gives "30,000".
        m_pText2.text = (mBattleUnitVO.resourceCost * pArmyDesc.soldier_num).ToString("N0");
    }
}
