/*
 * Shows the total troop count and cost, then adds one MilitaryFactoriesInfoSubRender row for each
 * troop type under this object, in the order GetALLTroopList returns them. The rows' backgrounds
 * are striped.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using data;

/// <summary>
/// 兵营 - AllInfo-
/// </summary>
public class MilitaryFactoriesInfoRender : MonoBehaviour
{
    private Text m_pTroopNum;
    private Text m_pTroopCost;

    void Awake()
    {
        m_pTroopNum = this.transform.Find("Panel_Cost/Text_TroopALLNum").GetComponent<Text>();
        m_pTroopCost = this.transform.Find("Panel_Cost/Text_TroopALLCost").GetComponent<Text>();
    }

    void Start()
    {
        LM.setText(m_pTroopNum, "CommonInfoView@Text_TroopALLNum", MilitaryTroopService.GetInstance.GetALLUnitCount().ToString("N0"));
        LM.setText(m_pTroopCost, "CommonInfoView@Text_TroopALLCost", MilitaryTroopService.GetInstance.GetALLUnitCost().ToString("N0"));

        //设置每种兵的信息
        List<ArmyDesc> mArmyDescList = MilitaryTroopService.GetInstance.GetALLTroopList();
        for (int i = 0; i < mArmyDescList.Count; i++)
        {
            GameObject mGameObject = GameObject.Instantiate(TResources.Load<GameObject>("ui/militaryfactories/MilitaryFactoriesInfoSubRender")) as GameObject;
            // Passing false makes the row take the parent's layout instead of keeping the prefab's
            // world position.
            mGameObject.GetComponent<RectTransform>().SetParent(gameObject.GetComponent<RectTransform>(), false);
            mGameObject.GetComponent<MilitaryFactoriesInfoSubRender>().SetData(mArmyDescList[i]);

            //为Rect添加颜色
            Image mColumn1 = mGameObject.transform.Find("Column1").GetComponent<Image>();
            Image mColumn2 = mGameObject.transform.Find("Column2").GetComponent<Image>();
            Color mImageColor = mColumn1.color;
            // Even rows keep the prefab colour with alpha 0 and odd rows get alpha 1, so rows 0, 2
            // and 4 are transparent while rows 1, 3 and 5 are filled.
            if (i % 2 == 0)
            {
                mImageColor = new Color(mImageColor.r, mImageColor.g, mImageColor.b, 0f);
            }
            else
            {
                mImageColor = new Color(mImageColor.r, mImageColor.g, mImageColor.b, 1f);
            }
            mColumn1.color = mImageColor;
            mColumn2.color = mImageColor;
        }
    }
}
