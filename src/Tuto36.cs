/*
 * Highlights the award view's claim button. It completes once the view is closed and place 14 is
 * listed in clear_pos.
 */
using UnityEngine;

//获取奖励界面，点击领取
public class Tuto36:ATuto
{
    protected override GameObject getHighLightObject()
    {
        return GameObject.Find("ShowMonsterAwardListView(Clone)/Panel/Button");
    }

    public override bool isComplete()
    {
        // Both conditions must hold; a view that is closed while 14 is still missing from
        // clear_pos keeps the step open.
        return GameObject.Find("ShowMonsterAwardListView(Clone)") == null && LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.clear_pos.IndexOf(14) != -1;
    }
}
