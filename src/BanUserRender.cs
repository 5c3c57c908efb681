/*
 * A ban-list row for a player showing the hero head icon picked by `hero_id`, the name and the
 * score. The button reads ban or unban depending on whether `uin` is in
 * `union_data.refuse_member`, and `ban` sends `banUser` with a loading state tied to its
 * transaction.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using data;


public class BanUserRender : ARender
{

    public BanUserRender()
    {
    }
    protected override void refreshView()
    {
        UserSimpleInfo dt = data as data.UserSimpleInfo;
        transform.Find("icon").GetComponent<Image>().sprite = TResources.loadSprite("icon/hero/head/" + dt.hero_id, "png");
        transform.Find("nameTxt").GetComponent<Text>().text = dt.name;
        transform.Find("powerImg/Text").GetComponent<Text>().text = dt.score.ToString();

        // The label is fixed when drawn and only changes on a later refresh.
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
        UserSimpleInfo dt = data as data.UserSimpleInfo;
        // The same `banUser` call is sent for both ban and unban.
        ButtonLoading.show(AllianceBanService.instance.banUser(dt.uin), transform.Find("banBtn").GetComponent<Button>());
    }

    /// <summary>
    /// Needs `union_data` to be non-null, since it is read without a check.
    /// </summary>
    private bool isBaned
    {
        get
        {
            UserSimpleInfo item = data as data.UserSimpleInfo;
            return LoginService.Instance.loginInfo.union_data.refuse_member.IndexOf(item.uin) != -1;
        }
    }
}
