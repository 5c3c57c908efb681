/*
 * Shows the alliance help list, the player's help score and a help-all button, redrawing from the
 * login data whenever the help service reports a change. The two service events only set a dirty
 * flag, and Update redraws at most once per frame, so several events arriving in one frame cost a
 * single refresh. Listeners are added in Start and removed in OnDestroy, so the view must be
 * destroyed rather than left inactive to stop receiving events.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using data;

public class AllianceHelpView : MonoBehaviour {

    private bool _invalidate;
    /// <summary>
    /// Loads the prefab from Resources, instantiates it and returns its view component; the caller
    /// still has to parent the new object.
    /// </summary>
    public static AllianceHelpView create() {
        GameObject go = Resources.Load< GameObject>("ui/alliance/AllianceHelpView");
        GameObject goAni = (Instantiate(go) as GameObject);
        return goAni.GetComponent< AllianceHelpView>();
    }
    void Start()
    {
        AllianceHelpService.instance.addEventListener("ON_HELP_LIST_CHANGE", onListChange);
        AllianceHelpService.instance.addEventListener("ON_HELP_OTHER", onHelpOther);
        _invalidate = true;
    }
    void OnDestroy()
    {
        AllianceHelpService.instance.removeEventListener("ON_HELP_LIST_CHANGE", onListChange);
        AllianceHelpService.instance.removeEventListener("ON_HELP_OTHER", onHelpOther);
    }
    void onHelpOther(TEvent e)
    {
        _invalidate = true;
    }
    void onListChange(TEvent e)
    {
        _invalidate = true;
    }
    void Update () {
        if (_invalidate) {
            refreshView();
        }
    }

    void refreshView()
    {
        _invalidate = false;
        // Keeps only requests the player has not already helped and that are still below their
        // helper cap; the player's own requests are not filtered out here.
        List<UnionHelpInfo> helpArr = getHelpList().FindAll(delegate(UnionHelpInfo p)
        {
            return p.uin_list.IndexOf(LoginService.Instance.userID) == -1 && p.uin_list.Count < p.max_num;
        });
        transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(helpArr);
        // The bar is the score over 10000, so a score of 2500 fills it to 0.25.
        transform.Find("top/Slider").GetComponent<Slider>().value = (LoginService.Instance.loginInfo.home_user_data.union_user_info.help_union_score * 1.0f) / 10000.0f;
        transform.Find("top/loyalPointTxt").GetComponent<Text>().text = LM.getText("com@allianceSourceAndContribution",LoginService.Instance.loginInfo.home_user_data.union_user_info.help_union_score);
        // The button state comes from the service's count, not from the filtered list drawn above.
        transform.Find("bottom/helpAllBtn").GetComponent<Button>().interactable = AllianceHelpService.instance.needHelpNumWithoutSelf > 0 ;
    }

    List<UnionHelpInfo> getHelpList()
    {
        if (LoginService.Instance.loginInfo.union_data == null)
        {
            // An empty list lets a player with no alliance see an empty panel instead of reading
            // null alliance data.
            return new List<UnionHelpInfo>();
        }
        return LoginService.Instance.loginInfo.union_data.help_list;
    }

    public void helpAll()
    {
        List<CSUnionSpeedInfo> helpArr = new List<CSUnionSpeedInfo>();
        LoginService.Instance.loginInfo.union_data.help_list.ForEach(delegate(UnionHelpInfo p)
        {
            // Same filter as the list plus the p.uin check, so the player's own requests are never
            // sent as help.
            if (p.uin != LoginService.Instance.userID && p.uin_list.IndexOf(LoginService.Instance.userID) == -1 && p.uin_list.Count < p.max_num)
            {
                CSUnionSpeedInfo info = new CSUnionSpeedInfo();
                info.uin = p.uin;
                info.help_inst = p.inst;
                helpArr.Add(info);
            }
        });
        for(int i = 0 ; i < helpArr.Count; i++)
        {
            // Each entry goes out as its own one-element request rather than one batched request.
            AllianceHelpService.instance.reqHelpAlliance(new List<CSUnionSpeedInfo>() { helpArr[i] });
        }
        // Adding DisableButton after the requests keeps the button from sending the same batch
        // twice.
        transform.Find("bottom/helpAllBtn").gameObject.AddComponent<DisableButton>();
    }
    public void moreInfo()
    {
        Alert.Show(null,LM.getText("com@allianceHelpInfo"), null, string.Empty);
    }
}
