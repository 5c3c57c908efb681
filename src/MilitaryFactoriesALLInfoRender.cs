/*
 * Fills the barracks info panel with a speed bonus and a cost reduction taken from the first
 * building of the type named by the res5factory_class parameter, plus the barracks maximum
 * content.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 兵营 - AllInfo- npc兵营的说明view
/// </summary>
public class MilitaryFactoriesALLInfoRender : MonoBehaviour
{
    private Text m_pSpeed;
    private Text m_pReduce;
    private Text m_pMaxContent;

    void Awake()
    {
        m_pSpeed = this.transform.Find("Panel_Speed/Text_Speed").GetComponent<Text>();
        m_pReduce = this.transform.Find("Panel_Reduce/Text_Reduce").GetComponent<Text>();
        m_pMaxContent = this.transform.Find("Panel_MaxContent/Text_MaxContent").GetComponent<Text>();
    }

    void Start()
    {
        List<BuildingVO> mBuildingVOList = BuildingService.instance.getBuildingListByType(int.Parse(ParamConfProxy.instance.getParam("res5factory_class")));

        //设置npc兵营的说明
        if (mBuildingVOList == null || mBuildingVOList.Count == 0)
        {
            // With no such building, both values show as zero.
            LM.setText(m_pSpeed, "CommonInfoView@Text_Speed", "0%");
            LM.setText(m_pReduce, "CommonInfoView@Text_Reduce", "-0%");
        }
        else
        {
            List<int> buff = new List<int>();
            buff.Add(mBuildingVOList[0].advancedVO.buildFuc);
            // The first building's buildFuc id is the only buff that is summed.
            float mBuffTotal = CalBuffUtil.getTotalBuff(buff, null, false);

            // The total is scaled by 0.01 and truncated, so 2550 gives 25%.
            LM.setText(m_pSpeed, "CommonInfoView@Text_Speed", ((int)(mBuffTotal * 0.01)).ToString() + "%");

            // Float division: a total of 2500 gives 2500 / 12500 × 100 = 20, shown as "-20%".
            int reduceBuff = (int)(mBuffTotal / (10000 + mBuffTotal) * 100);
            LM.setText(m_pReduce, "CommonInfoView@Text_Reduce", "-" + reduceBuff + "%");
        }

        LM.setText(m_pMaxContent, "CommonInfoView@Text_MaxContent", BuildingScaleConfProxy.GetInstance.GetMaxContentByType("barracks_class").ToString("N0"));
    }
}
