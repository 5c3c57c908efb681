/*
 * Confirmation dialog for handing leadership to one member. The player must type that member's
 * name exactly before reqChangeLeader is sent. data is a string array of name, head picture id and
 * uin in that order, as built by ALChangeLeaderView; setting it schedules refreshView. On
 * AL_LEADER_CHANGE, changeSuccess reads the new leader's id from the event, stores it in
 * union_boss and destroys the dialog. OnDestroy drops the listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeLeaderAlertView : MonoBehaviour
{
    private string[] _data;
    public ALChangeLeaderAlertView()
    {

    }

    public static ALChangeLeaderAlertView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeLeaderAlertView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeLeaderAlertView>();
    }

    void Start()
    {
        ALManageService.instance.addEventListener("AL_LEADER_CHANGE", changeSuccess);
    }
    public string[] data
    {
        set
        {
            _data = value;
            CancelInvoke("refreshView");
            this.Invoke("refreshView", 0.015f);
        }
        get
        {
            return _data;
        }
    }

    private void OnDestroy()
    {
        ALManageService.instance.removeEventListener("AL_LEADER_CHANGE", changeSuccess);
    }

    private void refreshView()
    {
        Text playerName = transform.Find("alert/content/Panel_1/ALCLAVNameTxt").GetComponent<Text>();
        playerName.text = data[0];

        Image img = transform.Find("alert/content/Panel_1/Image").GetComponent<Image>();
        img.sprite = TResources.loadSprite("icon/hero/head/" + data[1], "png");

    }

    public void cancelBtn()
    {
        Destroy(gameObject);
    }

    public void onBtn()
    {
        string inputName =string.Empty;

        InputField input = transform.Find("alert/content/Panel_3/InputField").GetComponent<InputField>();
        inputName = input.text;
        // Plain string equality, so case and spaces must match: typing "abc" for "Abc" shows the
        // wrong-name alert.
        if (inputName == data[0])
        {
            // data[2] carries the uin as text and is parsed back to an int for the request.
            ALManageService.instance.reqChangeLeader(int.Parse(data[2]));
            
        }
        else
        {
            Alert.Show(null,LM.getText("com@wrongName"));
        }
    }

    private void changeSuccess(TEvent e)
    {
        Alert.Show(null, LM.getText("com@changeSuccess"));
        int uid = (int)e.data;

        LoginService.Instance.loginInfo.union_data.union_boss = uid;
        Destroy(gameObject);
    }

}
