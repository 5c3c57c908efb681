/*
 * Shows the public details of an alliance and offers four buttons that open related views. These
 * details are the leader's name, total member score, member count, emblem, name, notice, gift
 * level, language and description. initView uses the player's own union data from the login info
 * when the ids match. Otherwise it requests complex info, and a chain follows: the complex-info
 * reply sets ComplexInfo, whose setter requests the union's simple info. The reply to that sets
 * unionSI, which records the server and requests the leader's user info, and that reply sets usi,
 * which schedules a refresh. In the own-union case the data setter requests the leader's info
 * directly. usi then chooses refreshView or refreshSelfView depending on whether the leader
 * belongs to the player's union.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;


public class ALDetailsView : MonoBehaviour
{
    /// <summary>
    /// Text and image references are looked up once in Start; both refresh methods write to them
    /// and assume Start has already run.
    /// </summary>
    private Text powerPanelText_1;
    private Text powerPanelText_2;
    private Text powerPanelText_3;

    private Text headPanelText_1;
    private Text headPanelText_2;
    private Text headPanelText_3;

    private Text detailPanelText;
    private Image headPanelImage;

    private InputField inputField;

    public static ALDetailsView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALDetailsView");
        GameObject go = Instantiate(prefab) as GameObject;

        return go.GetComponent<ALDetailsView>();
    }

    void Start()
    {
        // The user and union simple-info listeners are added here, while the complex-info listener
        // is added only by setUnionID; OnDestroy removes all three.
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetUnionSimpleInfo);
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@unionPublicDetials");

        powerPanelText_1 = transform.Find("Panel/powerPanel/Panel_2/Text_1").GetComponent<Text>();
        powerPanelText_2 = transform.Find("Panel/powerPanel/Panel_2/Text_2").GetComponent<Text>();
        powerPanelText_3 = transform.Find("Panel/powerPanel/Panel_2/Text_3").GetComponent<Text>();

        headPanelText_1 = transform.Find("Panel/headPanel/txtPanel/Panel_1/Text").GetComponent<Text>();
        headPanelText_2 = transform.Find("Panel/headPanel/txtPanel/Panel_2/Text").GetComponent<Text>();
        headPanelText_3 = transform.Find("Panel/headPanel/txtPanel/Panel_3/Text").GetComponent<Text>();

        detailPanelText = transform.Find("Panel/detailPanel/mask/Text").GetComponent<Text>();

        headPanelImage = transform.Find("Panel/headPanel/headImg/Image").GetComponent<Image>();
    }

    /// <summary>
    /// For example, if the player's union id is 12, then uID 12 uses the local union data, while
    /// uID 30 goes through the server request chain.
    /// </summary>
    public void initView(int uID, GameObject pre = null)
    {
        transform.GetComponent<PreView>().preView = pre;
        if (LoginService.Instance.loginInfo.union_data != null && LoginService.Instance.loginInfo.union_data.union_id == uID)
        {
            data = LoginService.Instance.loginInfo.union_data;
        }
        else
        {
            setUnionID(uID);
        }
    }

    /// <summary>
    /// Requests complex info for a one-element id list, so the reply is read by taking its first
    /// entry.
    /// </summary>
    public void setUnionID(int unionID)
    {
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_COMPLEX_INFO", onGetComplexInfo);
        AllianceCreateAndJoinService.instance.reqAllianceComplexInfo(new List<int>() { unionID });
    }
    void onGetComplexInfo(TEvent e)
    {
        List<data.UnionComplexInfo> list = e.data as List<data.UnionComplexInfo>;
        ComplexInfo = list[0];
    }
    private data.UnionComplexInfo _ComplexInfo;

    /// <summary>
    /// The first step of the chain for another union: storing the complex info and then requesting
    /// that union's simple info by union_id.
    /// </summary>
    public data.UnionComplexInfo ComplexInfo
    {
        get
        {
            return _ComplexInfo;
        }
        set
        {
            _ComplexInfo = value;
            AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(new List<int>() { _ComplexInfo.union_id });
        }
    }

    private uint _transDex;
    private data.DBUnionData _data;
    /// <summary>
    /// Own-union path: stores the data and requests simple info for the leader (union_boss),
    /// keeping the index that onGetUserInfo filters on.
    /// </summary>
    public data.DBUnionData data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            _transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int>() { _data.union_boss });
        }
    }
    private data.UserSimpleInfo _usi;
    /// <summary>
    /// The refresh is chosen by comparing the leader's union_id with the player's union id: a
    /// match, or no own union at all, decides self view versus public view. In both cases the call
    /// is debounced by 0.015 s.
    /// </summary>
    public data.UserSimpleInfo usi
    {
        get
        {
            return _usi;
        }
        set
        {
            _usi = value;
            if (LoginService.Instance.loginInfo.union_data == null || LoginService.Instance.loginInfo.union_data.union_id != _usi.union_id)
            {
                CancelInvoke("refreshView");
                Invoke("refreshView", 0.015f);
            }
            else
            {
                CancelInvoke("refreshSelfView");
                Invoke("refreshSelfView", 0.015f);
            }
        }
    }
    private data.UnionSimpleInfo _unionSI;
    /// <summary>
    /// Server of the shown union, taken from unionSI; it stays 0 until unionSI is set, and fourBtn
    /// then falls back to the player's home base_k.
    /// </summary>
    private int unionServer;

    public data.UnionSimpleInfo unionSI
    {
        get
        {
            return _unionSI;
        }
        set
        {
            _unionSI = value;
            unionServer = _unionSI.union_server;
            // Reads _ComplexInfo.union_boss, so this relies on ComplexInfo having been set earlier
            // in the chain.
            _transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int>() { _ComplexInfo.union_boss });
        }
    }
    /// <summary>
    /// Hides the loading overlay if it is visible, converts gift_score into a gift level and sums
    /// the member scores. For example, scores of 100, 250 and 50 show 400 as power and 3 as the
    /// member count.
    /// </summary>
    private void refreshView()
    {
        if (transform.Find("ViewLoadingView").gameObject.activeSelf)
        {
            transform.Find("ViewLoadingView").gameObject.SetActive(false);
        }
        int lvl = TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.GetAllianceGiftLevelByPoint(ComplexInfo.gift_score);

        int alPower = 0;
        foreach (data.DBUnionUser d in ComplexInfo.user_list)
        {
            alPower += d.score;
        }
        powerPanelText_1.text = usi.name;
        powerPanelText_2.text = alPower.ToString();
        powerPanelText_3.text = ComplexInfo.user_list.Count.ToString();

        headPanelImage.sprite = TResources.loadSprite("icon/alliance/slogan/" + ComplexInfo.union_pic);
        // Shown as the nick in brackets followed by the name, for example "(ABC)Wolves".
        headPanelText_1.text = "(" + ComplexInfo.union_nick + ")" + ComplexInfo.union_name;
        headPanelText_2.text = ComplexInfo.notice;

        // The language label key is "com@langName" followed by the union's word value.
        String txtLang = LM.getText("com@langName" + ComplexInfo.word);

        LM.setText(headPanelText_3, "ALDetailsView@GiftAndLang", lvl, txtLang);
        detailPanelText.text = ComplexInfo.desc;
    }

    /// <summary>
    /// Same layout as refreshView, but fed from the login union data instead of ComplexInfo.
    /// </summary>
    private void refreshSelfView()
    {
        if (transform.Find("ViewLoadingView").gameObject.activeSelf)
        {
            transform.Find("ViewLoadingView").gameObject.SetActive(false);
        }
        int lvl = TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.GetAllianceGiftLevelByPoint(data.gift_score);

        int alPower = 0;
        foreach (data.DBUnionUser d in data.user_list)
        {
            alPower += d.score;
        }

        powerPanelText_1.text = usi.name;
        powerPanelText_2.text = alPower.ToString();
        powerPanelText_3.text = data.user_list.Count.ToString();

        headPanelImage.sprite = TResources.loadSprite("icon/alliance/slogan/" + data.union_pic);
        headPanelText_1.text = "(" + data.union_nick + ")" + data.union_name;
        headPanelText_2.text = data.notice;

        String txtLang = LM.getText("com@langName" + data.word);

        LM.setText(headPanelText_3, "ALDetailsView@GiftAndLang", lvl, txtLang);
        detailPanelText.text = data.desc;
    }

    /// <summary>
    /// Handles the four buttons: 1 opens the review view, 2 the member list, 3 the summary stats
    /// and 4 a mail to the leader. Each button prefers data over ComplexInfo; any other number, or
    /// neither source being set, does nothing.
    /// </summary>
    public void fourBtn(int num)
    {
        switch (num)
        {
            case 1:
                if (data != null)
                {
                    AllianceReviewView.Create().InitView(this.gameObject, data.union_id);
                }
                else if (ComplexInfo != null)
                {
                    AllianceReviewView.Create().InitView(this.gameObject, ComplexInfo.union_id);
                }
                break;
            case 2:
                if (data != null)
                {
                    ALDetailsMenberListView.create().initView(data, this.gameObject);
                }
                else if (ComplexInfo != null)
                {
                    ALDetailsMenberListView.create().initView(ComplexInfo, this.gameObject);
                }
                break;
            case 3:
                if (data != null)
                {
                    // Uses the union's own server when it is known (greater than 0); otherwise it
                    // uses the player's home base_k.
                    if (unionServer > 0)
                    {
                        ALSummaryStatsView.create().initView(data.union_id, unionServer, this.gameObject);
                    }
                    else
                    {
                        ALSummaryStatsView.create().initView(data.union_id, LoginService.Instance.loginInfo.home_user_data.base_info.base_k, this.gameObject);
                    }
                }
                else if (ComplexInfo != null)
                {
                    if (unionServer > 0)
                    {
                        ALSummaryStatsView.create().initView(ComplexInfo.union_id, unionServer, this.gameObject, ComplexInfo);
                    }
                    else
                    {
                        ALSummaryStatsView.create().initView(ComplexInfo.union_id, LoginService.Instance.loginInfo.home_user_data.base_info.base_k, this.gameObject, ComplexInfo);
                    }
                }
                break;
            case 4:
                if (data != null)
                {
                    SendMailView.Create().InitViewWithUserID(data.union_boss, this.gameObject);
                }
                else if (ComplexInfo != null)
                {
                    SendMailView.Create().InitViewWithUserID(ComplexInfo.union_boss, this.gameObject);
                }
                break;
        }
    }
    /// <summary>
    /// Only the reply to this view's own request is accepted; its first entry becomes usi, which
    /// triggers the refresh.
    /// </summary>
    void onGetUserInfo(TEvent e)
    {
        if (_transDex != e.transDex)
        {
            return;
        }

        List<data.UserSimpleInfo> list = e.data as List<data.UserSimpleInfo>;
        usi = list[0];
    }
    /// <summary>
    /// Takes the first entry of the broadcast union simple-info list; assigning it continues the
    /// chain to the leader's user-info request.
    /// </summary>
    void onGetUnionSimpleInfo(TEvent e)
    {
        List<data.UnionSimpleInfo> list = e.data as List<data.UnionSimpleInfo>;
        unionSI = list[0];
    }

    /// <summary>
    /// Removes all three listeners, including the complex-info one that only setUnionID adds.
    /// </summary>
    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetUnionSimpleInfo);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_COMPLEX_INFO",onGetComplexInfo);
    }
}
