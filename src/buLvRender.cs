/*
 * Row renderer that fills a name text and a value text from one of three data shapes. An ArmyDesc
 * gives the unit name and soldier count, a BuildingVO gives its name and level, and a string array
 * gives its first two entries. Rows with an even renderOrder get a transparent background.
 */
using System;
using UnityEngine;
using data;
using UnityEngine.UI;


public class buLvRender : ARender
{
    protected override void refreshView()
    {
        if(data is ArmyDesc)
        {
            ArmyDesc tempVO=data as ArmyDesc;
            transform.Find("buNameTxt").GetComponent<Text>().text=BattleUnitProxy.instance.getUnitVOByID(tempVO.soldier_type).name;
            transform.Find("levelTxt").GetComponent<Text>().text=tempVO.soldier_num.ToString();
        }else if(data is BuildingVO)
        {
            BuildingVO tempVO=data as BuildingVO;
            transform.Find("buNameTxt").GetComponent<Text>().text= tempVO.advancedVO.name;
            transform.Find("levelTxt").GetComponent<Text>().text= tempVO.advancedVO.level.ToString();
        }else if(data is Array)
        {
            // The data must be a string array with at least two entries. Any other array type
            // makes _s null.
            string[] _s=new string[2];
            _s=data as string[];
            transform.Find("buNameTxt").GetComponent<Text>().text=_s[0];
            transform.Find("levelTxt").GetComponent<Text>().text=_s[1];
        }

        if (renderOrder % 2 == 0)
            GetComponent<Image>().color = new Color(1, 1, 1, 0f);
    }
}
