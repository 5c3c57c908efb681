/*
 * Renames the alliance and its three-letter nick, confirmed through UseSingleItemView with item 8
 * before the request. Each field is checked locally when editing ends. A changed value is sent to
 * AllianceCreateAndJoinService for a check whose reply only switches that field's true/false
 * marks. confirm sends the final name and nick to ALManageService. ON_ALLIANCE_UNION_NAME_CHAGNE
 * then updates items, cash and the header, and ON_ALLIANCE_UNION_DATA_CHAGNE closes the view.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeNameView : MonoBehaviour
{
    /// <summary>
    /// Set when a field holds a valid value different from the current one; confirm sends the
    /// field's text only when its flag is set.
    /// </summary>
    private bool nameChangeFlag = false;
    private bool nickChangeFlag = false;

    private InputField inputField_2;
    private InputField inputField_3;
    private Button okButton;
    public ALChangeNameView()
    {
        
    }

    public static ALChangeNameView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeNameView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeNameView>();
    }

    /// <summary>
    /// Done in Awake so inputField_2, inputField_3 and okButton exist before Start's delayed
    /// refresh and any input callback.
    /// </summary>
    private void Awake()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@Authority_10");

        transform.Find("mask/totalList/panel_2/content_2/Panel_1/Text").GetComponent<Text>().text = "20 / 20";
        transform.Find("mask/totalList/panel_3/content_3/Panel_1/Text").GetComponent<Text>().text = "3 / 3";

        LM.setText(transform.Find("mask/totalList/panel_2/content_2/Panel_2/Text").GetComponent<Text>(), "com@changeUnionName_2_2");
        LM.setText(transform.Find("mask/totalList/panel_3/content_3/Panel_2/Text").GetComponent<Text>(), "com@UnionNickWordLimit");
        inputField_2 = transform.Find("mask/totalList/panel_2/content_2/Panel_1/InputField").GetComponent<InputField>();
        inputField_3 = transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField").GetComponent<InputField>();

        okButton = transform.Find("mask/totalList/panel_4/content_4/Panel_2/Button").GetComponent<Button>();
    }

    void Start()
    {
        CancelInvoke("refreshView");
        this.Invoke("refreshView", 0.015f);

        AllianceCreateAndJoinService.instance.addEventListener("ON_CHECK_ALLIANCE_NAME_RESPONSE", nameEnable);
        AllianceCreateAndJoinService.instance.addEventListener("ON_CHECK_ALLIANCE_NICK_RESPONSE", nickEnable);

        LoginService.Instance.addEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", changeSuccess);

    }

    private void refreshView()
    {
        data.DBUnionData unionData = LoginService.Instance.loginInfo.union_data;
        Image icon = transform.Find("mask/totalList/panel_1/content_1/Panel_1/Image").GetComponent<Image>();
        icon.sprite = TResources.loadSprite("icon/alliance/slogan/"+unionData.union_pic,"png");

        Text text = transform.Find("mask/totalList/panel_1/content_1/Panel_1/Text").GetComponent<Text>();
        // Nick in brackets before the name: nick ABC and name Lions give "(ABC)Lions".
        text.text = "(" + unionData.union_nick + ")" + unionData.union_name;

        inputField_2.text = unionData.union_name;
        inputField_3.text = unionData.union_nick;

        okButton.interactable = false;
    }

    private void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_CHECK_ALLIANCE_NAME_RESPONSE", nameEnable);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_CHECK_ALLIANCE_NICK_RESPONSE", nickEnable);

        LoginService.Instance.removeEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", changeSuccess);
        LoginService.Instance.removeEventListener("ON_ALLIANCE_UNION_NAME_CHAGNE", changeSuccessALMangeService);
        AllianceCreateAndJoinService.instance.resetNameDic();
    }

    public void panel2InputValueChange()
    {
        Text leftText = transform.Find("mask/totalList/panel_2/content_2/Panel_1/Text").GetComponent<Text>();
        // Characters left out of 20; a 5-character name shows "15 / 20".
        int leftnum = 20 - inputField_2.text.Length;
        leftText.text = leftnum + " / 20";
    }

    public void panel3InputValueChange()
    {
        Text leftText = transform.Find("mask/totalList/panel_3/content_3/Panel_1/Text").GetComponent<Text>();
        // The same count for the nick out of 3; "AB" shows "1 / 3".
        int leftnum = 3 - inputField_3.text.Length;
        leftText.text = leftnum + " / 3";
    }

    public void panel2InputValueEnd()
    {
        data.DBUnionData unionData = LoginService.Instance.loginInfo.union_data;

        // Names shorter than 4 characters or failing CheckNameValidUtil are rejected at once, with
        // the false mark and no server check.
        if (inputField_2.text.Length < 4 || !CheckNameValidUtil.isValid(inputField_2.text))
        {
            okButton.interactable = false;
            nameChangeFlag = false;
            transform.Find("mask/totalList/panel_2/content_2/Panel_1/InputField/trueImg").gameObject.SetActive(false);
            transform.Find("mask/totalList/panel_2/content_2/Panel_1/InputField/falseImg").gameObject.SetActive(true);
        }
        else
        {
            // Only a changed name is sent for checking. OK is enabled and the flag set before the
            // reply arrives, and the reply in nameEnable changes only the marks.
            if (inputField_2.text != unionData.union_name)
            {
                AllianceCreateAndJoinService.instance.reqCheckWordEnable(inputField_2.text,1);
                okButton.interactable = true;
                nameChangeFlag = true;
            }
            else
            {
                // Each field sets okButton on its own, so OK reflects the field edited last: an
                // unchanged name here disables it even after a valid nick change.
                okButton.interactable = false;
                nameChangeFlag = false;
            }

            
        }
    }

    public void panel3InputValueEnd()
    {
        data.DBUnionData unionData = LoginService.Instance.loginInfo.union_data;

        // The nick must be exactly 3 valid characters; "AB" or "ABCD" is rejected.
        if (inputField_3.text.Length != 3 || !CheckNameValidUtil.isValid(inputField_3.text))
        {
            okButton.interactable = false;
            nickChangeFlag = false;
            transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField/trueImg").gameObject.SetActive(false);
            transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField/falseImg").gameObject.SetActive(true);
        }
        else
        {
            if (inputField_3.text != unionData.union_nick)
            {
                // The 2 pairs this request with getIsNameEnable(..., 2) in nickEnable, just as 1
                // does for the name field.
                AllianceCreateAndJoinService.instance.reqCheckWordEnable(inputField_3.text,2);
                okButton.interactable = true;
                nickChangeFlag = true;
            }
            else
            {
                okButton.interactable = false;
                nickChangeFlag = false;
            }
        }
    }

    private void nameEnable(TEvent e)
    {
        // Looks up the field's text as it is when the reply arrives, so text typed after the
        // request is what gets checked.
        if (AllianceCreateAndJoinService.instance.getIsNameEnable(inputField_2.text,1))
        {
            transform.Find("mask/totalList/panel_2/content_2/Panel_1/InputField/trueImg").gameObject.SetActive(true);
            transform.Find("mask/totalList/panel_2/content_2/Panel_1/InputField/falseImg").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("mask/totalList/panel_2/content_2/Panel_1/InputField/trueImg").gameObject.SetActive(false);
            transform.Find("mask/totalList/panel_2/content_2/Panel_1/InputField/falseImg").gameObject.SetActive(true);
        }
    }

    private void nickEnable(TEvent e)
    {
        if (AllianceCreateAndJoinService.instance.getIsNameEnable(inputField_3.text,2))
        {
            transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField/trueImg").gameObject.SetActive(true);
            transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField/falseImg").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField/trueImg").gameObject.SetActive(false);
            transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField/falseImg").gameObject.SetActive(true);
        }
    }



    public void okBtn()
    {
        // Item id 8 is the same item counted and subtracted in changeSuccessALMangeService;
        // confirm is passed as the callback.
        UseSingleItemView.show(8, LM.getText("com@Authority_10"), confirm);
    }

    private void confirm()
    {
        // Starts from the current values so a field without a flagged change is sent as it is;
        // only a new nick XYZ sends the old name with XYZ.
        string name = LoginService.Instance.loginInfo.union_data.union_name;
        string nick = LoginService.Instance.loginInfo.union_data.union_nick;
        

        if (nameChangeFlag)
        {
            name = inputField_2.text;
        }

        if (nickChangeFlag)
        {
            nick = inputField_3.text;
        }
        string[] nameAndNick = new string[2];
        nameAndNick[0] = name;
        nameAndNick[1] = nick;
        // Added before the request so the reply reaches changeSuccessALMangeService; it is removed
        // only in OnDestroy.
        LoginService.Instance.addEventListener("ON_ALLIANCE_UNION_NAME_CHAGNE", changeSuccessALMangeService);
        ALManageService.instance.reqChangeUnionName(nameAndNick);
    }

    
    private void changeSuccessALMangeService(TEvent e)
    {
        PackService packService = PackService.GetInstance;

        if (e.data is data.CmdRspChangeUnionName)
        {
            data.CmdRspChangeUnionName resp = e.data as data.CmdRspChangeUnionName;


            // Calls SubUserItem(8, 1) only when the local count exceeds the server's item_num:
            // local 3 against 2 triggers it, local 2 against 2 does not.
            if (packService.GetUserItemCountByID(8) > resp.item_num)
            {
                packService.SubUserItem(8, 1);
            }

            // Applies the returned cash and shows the returned nick and name in the header; the
            // view stays open until the union data change event.
            LoginService.Instance.updateCash(resp.cash);
            transform.Find("mask/totalList/panel_1/content_1/Panel_1/Text").GetComponent<Text>().text = "(" + resp.nick + ")" + resp.name;
        }
    }

    private void changeSuccess(TEvent e)
    {
        Alert.Show(null, LM.getText("com@changeSuccess"));
        Destroy(gameObject);
    }

}
