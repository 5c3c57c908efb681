/*
 * Shows one alliance row from a UnionSimpleInfo and sets up its buttons according to `type`.
 * INVITE shows decline, accept and check. SENT shows revoke and check. SEARCH shows join and
 * check. `refreshView` sets the button labels and then fills in the alliance's icon, name and
 * stats. `check` opens the alliance's detail view, and `join` and `cancel` pass `union_id` to the
 * AllianceCreateAndJoinService request that matches `type`. `Start` draws the row once and then
 * clears the inherited `_needRefreshView` flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using System;
using data;

public class AllianceSearchRender : ARender
{
    /// <summary>
    /// Chooses both the button layout and the request that `join` sends; any other value leaves the
    /// buttons as the prefab has them.
    /// </summary>
    public AllianceHandleType type;

    public AllianceSearchRender()
    {
    }

    void Start()
    {
        refreshView();
        _needRefreshView = false;
    }

    protected override void refreshView()
    {
        UnionSimpleInfo dt = data as UnionSimpleInfo;
        // If `data` is null or not a UnionSimpleInfo, nothing is touched, not even the buttons.
        if (dt == null)
        {
            return;
        }

        if (type == AllianceHandleType.INVITE)
        {
            transform.Find("btns/declineBtn/Text").GetComponent<Text>().text = LM.getText("com@decline");
            transform.Find("btns/joinBtn/Text").GetComponent<Text>().text = LM.getText("com@accept");
            transform.Find("btns/viewBtn/Text").GetComponent<Text>().text = LM.getText("com@check");
        }
        else if (type == AllianceHandleType.SENT)
        {
            // The decline button is hidden for SENT and SEARCH, which fits `cancel` acting only
            // for INVITE.
            transform.Find("btns/declineBtn").gameObject.SetActive(false);
            transform.Find("btns/joinBtn/Text").GetComponent<Text>().text = LM.getText("com@revoke");
            transform.Find("btns/viewBtn/Text").GetComponent<Text>().text = LM.getText("com@check");
        }
        else if (type == AllianceHandleType.SEARCH)
        {
            transform.Find("btns/declineBtn").gameObject.SetActive(false);
            transform.Find("btns/joinBtn/Text").GetComponent<Text>().text = LM.getText("com@join");
            transform.Find("btns/viewBtn/Text").GetComponent<Text>().text = LM.getText("com@check");
            // Interactable is reset to true before the check below, so if a later refresh finds
            // the id no longer in `join_union`, an earlier lock is undone.
            transform.Find("btns/joinBtn").GetComponent<Button>().interactable = true;

            List<int> joinIDArr = LoginService.Instance.loginInfo.home_user_data.union_user_info.join_union;
            // When this alliance's id is already in `join_union`, the join button shows the
            // already-applied text and is locked.
            if (joinIDArr.IndexOf(dt.union_id) != -1)
            {
                transform.Find("btns/joinBtn/Text").GetComponent<Text>().text = LM.getText("com@haveSentApplicant");
                transform.Find("btns/joinBtn").GetComponent<Button>().interactable = false;
            }
        }

        transform.Find("icon").GetComponent<Image>().sprite = TResources.loadSprite("icon/alliance/slogan/" + dt.union_pic, "png");
        // The nick goes in brackets before the name, e.g. nick "ABC" and name "Wolves" gives
        // "(ABC)Wolves".
        transform.Find("nameTxt").GetComponent<Text>().text = "("  + dt.union_nick + ")" + dt.union_name;
        transform.Find("leaderTxt").GetComponent<Text>().text = dt.union_boss_name;
        transform.Find("slogan").GetComponent<RollNoticeBarScript>().AddMessage(dt.notice, false);
        // The member count is shown against a fixed 100, e.g. 37 members gives "37/100".
        transform.Find("info/numInfo/txt").GetComponent<Text>().text = dt.union_member_num + "/100";
        transform.Find("info/killInfo/txt").GetComponent<Text>().text = dt.union_kill_num.ToString();
        // Shows the gift level looked up from `gift_score` through the level config, not the raw
        // score.
        transform.Find("info/giftInfo/txt").GetComponent<Text>().text = AllianceGiftLevelConfProxy.GetInstance.getLevelByPoints(dt.gift_score).ToString();
        // The language label key is built from the `word` number, e.g. word 3 reads
        // "com@langName3".
        transform.Find("info/langInfo/txt").GetComponent<Text>().text = LM.getText("com@langName" + dt.word);
        transform.Find("info/powerInfo/txt").GetComponent<Text>().text = dt.union_score.ToString();
    }

    public void check()
    {
        UnionSimpleInfo dt = data as UnionSimpleInfo;
        ALDetailsView vw = ALDetailsView.create();
        vw.initView(dt.union_id);
        // Gives the detail view this row's root object as its PreView target.
        vw.GetComponent<PreView>().preView = transform.root.gameObject;
    }

    /// <summary>
    /// One handler for the main button. SEARCH applies to the alliance, INVITE accepts its
    /// invitation and SENT revokes the application. Nothing local changes here, so the label only
    /// updates on a later refresh.
    /// </summary>
    public void join()
    {
        UnionSimpleInfo dt = data as UnionSimpleInfo;
        if (type == AllianceHandleType.SEARCH)
        {
            AllianceCreateAndJoinService.instance.reqJoinAlliance(dt.union_id);
        }
            
        if (type == AllianceHandleType.INVITE)
        {
            AllianceCreateAndJoinService.instance.reqAgreeInviteFromAlliance(dt.union_id);
        }
        if (type == AllianceHandleType.SENT)
        {
            AllianceCreateAndJoinService.instance.reqRevokeJoin(dt.union_id);
        }
    }

    public void cancel()
    {
        UnionSimpleInfo dt = data as UnionSimpleInfo;
        // Only INVITE rows act here, refusing the invitation.
        if (type == AllianceHandleType.INVITE)
        {
            AllianceCreateAndJoinService.instance.reqRefuseInviteFromAlliance(dt.union_id);
        }
    }
}
