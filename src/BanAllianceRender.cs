/*
 * A ban-list row for an alliance showing its icon, name and leader, with a button labelled ban or
 * unban depending on whether `union_id` is in `union_data.refuse_union`. `ban` sends the request
 * through AllianceBanService and ties the button's loading state to its transaction.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using data;

public class BanAllianceRender : ARender
{
    public BanAllianceRender()
    {
    }
    protected override void refreshView()
    {
        UnionSimpleInfo dt = data as data.UnionSimpleInfo;
        transform.Find("icon").GetComponent<Image>().sprite = TResources.loadSprite("icon/battle/unit/" + dt.union_pic, "png");
        transform.Find("nameTxt").GetComponent<Text>().text = dt.union_name;
        transform.Find("leaderTxt").GetComponent<Text>().text = dt.union_boss_name;


        // The label follows `isBaned` at draw time, so it only changes when the row is refreshed
        // again.
        if (isBaned)
        {
            transform.Find("banBtn/Text").GetComponent<Text>().text = LM.getText("com@noban");
        }
        else
        {
            transform.Find("banBtn/Text").GetComponent<Text>().text = LM.getText("com@ban");
        }
    }

    public void ban()
    {
        UnionSimpleInfo dt = data as data.UnionSimpleInfo;
        // The same `banAlliance` call is sent whatever the current ban state is.
        ButtonLoading.show(AllianceBanService.instance.banAlliance(dt.union_id), transform.Find("banBtn").GetComponent<Button>());
    }

    /// <summary>
    /// Reads `union_data` without a null check, so this needs the player's union data to be
    /// present.
    /// </summary>
    private bool isBaned
    {
        get
        {
            UnionSimpleInfo item = data as data.UnionSimpleInfo;
            return LoginService.Instance.loginInfo.union_data.refuse_union.IndexOf(item.union_id) != -1;
        }
    }
}
