/*
 * Renders one level row of the info-center table, and gives the cBG sprite to the row whose
 * buildID matches the advanced id of the first type-25 building.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoCenterInfoRender : ARender
{
    public Sprite nBG;
    public Sprite cBG;
    protected override void refreshView()
    {
        if (data is InfoCenterVO)
        {
            InfoCenterVO infoVO = data as InfoCenterVO;
            transform.Find("Lv/LvTxt").GetComponent<Text>().text = infoVO.buildingLevelStr;            
            transform.Find("Benefits_1/BenefitsTxt").GetComponent<Text>().text = infoVO.expBufPercentStr;
            transform.Find("Benefits_2/BenefitsTxt").GetComponent<Text>().text = infoVO.expSavePercentStr;

            // With no type-25 building, the texts are still set, but the background sprite and
            // color are left as they were.
            List<BuildingVO> blist = BuildingService.instance.getBuildingListByType(25);
            if (blist.Count <= 0)
            {
                return;
            }

            if (infoVO.buildID == blist[0].advancedVO.id)
            {
                transform.GetComponent<Image>().sprite = cBG;
            }
            else
            {
                transform.GetComponent<Image>().sprite = nBG;
                // Only rows that are not current get the even-row transparency, so this step does
                // not fade the current row's cBG.
                if (renderOrder % 2 == 0)
                {
                    transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
                }
            }
        }
    }
}
