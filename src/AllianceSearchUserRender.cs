/*
 * Shows one player row from a UserSimpleInfo, for use on the alliance side, and sets its buttons
 * by `type`. APPLICANT shows accept and decline, SENT shows revoke, and SEARCH shows invite.
 * `refreshView` sets the labels, fills in the player's fields, and for SEARCH locks the button
 * when the player is already invited. `onOk` and `onCancel` send `dt.uin` to the matching
 * AllianceCreateAndJoinService request.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using System;
using data;

public class AllianceSearchUserRender : ARender
{
    public AllianceInviteType type;

    public AllianceSearchUserRender()
    {
    }

    void Start()
    {
        refreshView();
        _needRefreshView = false;
    }

    protected override void refreshView()
    {
        // These are three separate checks, not an else-chain. The cancel button is only ever
        // hidden here, never switched back on.
        if (type == AllianceInviteType.APPLICANT)
        {
            transform.Find("btns/okBtn/Text").GetComponent<Text>().text = LM.getText("com@accept");
            transform.Find("btns/cancelBtn/Text").GetComponent<Text>().text = LM.getText("com@decline");
        }

        if (type == AllianceInviteType.SENT)
        {
            transform.Find("btns/okBtn/Text").GetComponent<Text>().text = LM.getText("com@revoke");
            transform.Find("btns/cancelBtn").gameObject.SetActive(false);
        }

        if (type == AllianceInviteType.SEARCH)
        {
            transform.Find("btns/okBtn/Text").GetComponent<Text>().text = LM.getText("com@invite");
            transform.Find("btns/okBtn").GetComponent<Button>().interactable = true;
            transform.Find("btns/cancelBtn").gameObject.SetActive(false);
        }
            
        // Unlike the alliance row there is no null check, so `data` must already be a
        // UserSimpleInfo.
        UserSimpleInfo dt = data as UserSimpleInfo;

        transform.Find("slogan").GetComponent<RollNoticeBarScript>().AddMessage(dt.notice, false);
        transform.Find("icon").GetComponent<Image>().sprite = TResources.loadSprite("icon/head/" + dt.user_pic, "png");
        transform.Find("nameTxt").GetComponent<Text>().text = dt.name;
        transform.Find("info/powerInfo/Text").GetComponent<Text>().text = dt.score.ToString();
        transform.Find("info/killInfo/Text").GetComponent<Text>().text = dt.kill.ToString();

        // The invited-lock check needs `union_data`; when it is null, the invite button stays
        // enabled.
        if (type == AllianceInviteType.SEARCH && LoginService.Instance.loginInfo.union_data != null)
        {
            List<int> inviteIDArr = LoginService.Instance.loginInfo.union_data.invite_id_list;
            // A player already in `invite_id_list` gets the already-invited label and a locked
            // button; otherwise the reset to interactable above stays in force.
            if (inviteIDArr.IndexOf(dt.uin) != -1)
            {
                transform.Find("btns/okBtn/Text").GetComponent<Text>().text = LM.getText("com@haveBennInvited");
                transform.Find("btns/okBtn").GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// APPLICANT accepts the applicant, SENT revokes the invitation, and SEARCH invites the player,
    /// each keyed by `uin`.
    /// </summary>
    public void onOk()
    {
        UserSimpleInfo dt = data as UserSimpleInfo;
        if (type == AllianceInviteType.APPLICANT)
        {
            AllianceCreateAndJoinService.instance.reqAcceptUser(dt.uin);
        }
        if (type == AllianceInviteType.SENT)
        {
            AllianceCreateAndJoinService.instance.reqRevokeInvite(dt.uin);
        }
        if (type == AllianceInviteType.SEARCH)
        {
            AllianceCreateAndJoinService.instance.reqInviteUser(dt.uin);
        }
    }

    public void onCancel()
    {
        // Only APPLICANT rows refuse here; the other types hide this button.
        if (type == AllianceInviteType.APPLICANT)
        {
            UserSimpleInfo dt = data as UserSimpleInfo;
            AllianceCreateAndJoinService.instance.reqRefuseUser(dt.uin);
        }
    }
}
