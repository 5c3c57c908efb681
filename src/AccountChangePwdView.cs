/*
 * Form for changing the password: the new password needs at least six characters and the repeated
 * entry must match it. When both pass, it sends the request and waits for ON_CHANGE_PWD_OR_MAIL,
 * which closes the whole view and shows a success hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountChangePwdView : MonoBehaviour
{
    private void Start()
    {
		transform.parent.Find ("ViewTopUI").GetComponent<ViewTopView> ().setTitleName (LM.getText ("com@changePwd"));
    }

    public void confirm()
    {
        // A short old password is only marked red; checking goes on, so the request can still be
        // sent with it.
        if (this.GetTInputField("oldPwdTxt").text.Length < 6)
        {
            this.GetTInputField("oldPwdTxt").GetComponent<Image>().color = Color.red;
        }
        else
        {
            this.GetTInputField("oldPwdTxt").GetComponent<Image>().color = Color.white;
        }
        if (this.GetTInputField("pwdTxt1").text.Length < 6)
        {
            this.GetTInputField("pwdTxt1").GetComponent<Image>().color = Color.red;
            return;
        }
        this.GetTInputField("pwdTxt1").GetComponent<Image>().color = Color.white;
        // Exact, case-sensitive comparison, so "abc123" and "ABC123" do not match.
        if (this.GetTInputField("pwdTxt2").text != this.GetTInputField("pwdTxt1").text)
        {
            this.GetTInputField("pwdTxt2").GetComponent<Image>().color = Color.red;
            return;
        }
        this.GetTInputField("pwdTxt2").GetComponent<Image>().color = Color.white;
        string oldPwd = this.GetTInputField("oldPwdTxt").text;
        string pwd = this.GetTInputField("pwdTxt1").text;
        clientProto.UserData ud = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
        LoginService.Instance.addEventListener("ON_CHANGE_PWD_OR_MAIL", onChanged);
        // Final argument 2, unlike 1 in the mail view; the old password goes in the second slot
        // and the new one in the third.
        uint reqId = LoginService.Instance.reqChangeMailOrPwd(ud.name, oldPwd,pwd, 2);
		ButtonLoading.show(reqId, this.GetTButton("Button"), null);
    }

    private void onChanged(TEvent e)
    {
        Destroy(this.transform.root.gameObject);
        GameHint.show(LM.getText("com@change_sucess"),null,0f,true);
    }

    void OnDestroy()
    {
        // The listener is added on each successful confirm; removing it on destroy keeps
        // LoginService from calling back into a destroyed view.
        if(LoginService.hasInstance)
        {
            LoginService.Instance.removeEventListener("ON_CHANGE_PWD_OR_MAIL", onChanged);
        }
    }
}
