/*
 * Row renderer for a BuildingVO. It writes the building's name, the growth value looked up by
 * building id, and its level into three child texts. Rows with an even renderOrder get a fully
 * transparent background.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThreeContentRender : ARender
{
    protected override void refreshView()
    {
        BuildingVO vo = data as BuildingVO;
        transform.Find("buNameTxt")
                 .GetComponent<Text>()
                 .text = vo.advancedVO.name;
        transform.Find("buProducTxt")
                 .GetComponent<Text>()
                 .text = ResocBuildDataProxy.instance.getRBDVOByBuildID(vo.advancedVO.id).growth.ToString();
        transform.Find("levelTxt")
                 .GetComponent<Text>()
                 .text = vo.advancedVO.level.ToString();

        if (renderOrder % 2 == 0)
            GetComponent<Image>().color = new Color(1, 1, 1, 0f);
    }
}
