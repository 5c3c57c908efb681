/*
 * Fills one list row from its UserSimpleInfo data, with hero_name going to nameTxt and name to
 * ownTxt.
 */
using UnityEngine;
using data;

/// <summary>
/// 
/// 被俘虏英雄的信息
/// 
/// </summary>
public class BattleSlavedHeroRender :ARender {

    protected override void refreshView() {
        base.refreshView();
        UserSimpleInfo uinfo = data as UserSimpleInfo;
        this.GetTText("nameTxt").text = uinfo.hero_name;
        this.GetTText("ownTxt").text = uinfo.name;
    }
}
