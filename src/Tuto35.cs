/*
 * Requires a click on the info view and highlights the reward list in the monster award view.
 * While the award panel is shown, completion waits on _infoViewClicked.
 */
using System.Collections.Generic;
using UnityEngine;

//获取奖励界面，点击物品
public class Tuto35 : ATuto
{
    protected override void initData()
    {
        base.initData();

        _vo.needClickInfoView = true;
    }

    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("ShowMonsterAwardListView(Clone)/Panel/Mask/List");
        if (go == null)
        {
            return null;
        }

        return go;
    }

    public override bool isComplete()
    {
        GameObject itemGo = GameObject.Find("ShowMonsterAwardListView(Clone)/Panel");
        // Holds true only once the award view is closed and place 14 appears in the saved
        // clear_pos list.
        bool flag1 = GameObject.Find("ShowMonsterAwardListView(Clone)") == null && LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.clear_pos.IndexOf(14) != -1;
        // When the panel cannot be found, the info click no longer matters, and only the
        // closed-and-cleared condition decides.
        if (itemGo == null)
        {
            return flag1;
        }

        return _infoViewClicked;
	}
}
