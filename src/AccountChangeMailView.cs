/*
 * Form for changing the account email: confirm checks the email against a pattern and the password
 * length, marks the failing field red and stops. When both pass, it sends the change request and
 * listens for ON_CHANGE_PWD_OR_MAIL. That event destroys the whole view root and shows a success
 * hint, and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class AccountChangeMailView : MonoBehaviour
{
	private void Start (){
		transform.parent.Find ("ViewTopUI").GetComponent<ViewTopView> ().setTitleName (LM.getText ("com@changeMail"));
	}

    public void confirm()
    {
        // Fields are checked in order and the first failure returns, so at most one field turns
        // red per press; passing fields are reset to white.
        if (!IsValidEmailAddress(this.GetTInputField("mailTxt").text))
        {
            this.GetTInputField("mailTxt").GetComponent<Image>().color = Color.red;
            return;
        }
        this.GetTInputField("mailTxt").GetComponent<Image>().color = Color.white;
        if (this.GetTInputField("pwdTxt").text.Length < 6)
        {
            this.GetTInputField("pwdTxt").GetComponent<Image>().color = Color.red;
            return;
        }
        this.GetTInputField("pwdTxt").GetComponent<Image>().color = Color.white;
        string pwd = this.GetTInputField("pwdTxt").text;
        string mail = this.GetTInputField("mailTxt").text;
        clientProto.UserData ud = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
        LoginService.Instance.addEventListener("ON_CHANGE_PWD_OR_MAIL", onChanged);
		// This is the same request the password view sends, but with the password in the second
		// slot, the new email in the third and a final argument of 1.
		uint reqId = LoginService.Instance.reqChangeMailOrPwd(ud.name, pwd,mail, 1);
		ButtonLoading.show(reqId, this.GetTButton("Button"), null);
    }

    private void onChanged(TEvent e)
    {
        Destroy(this.transform.root.gameObject);
        GameHint.show(LM.getText("com@change_sucess"),null,0f,true);
    }

    void OnDestroy()
    {
        if(LoginService.hasInstance)
        {
            LoginService.Instance.removeEventListener("ON_CHANGE_PWD_OR_MAIL", onChanged);
        }
    }

    public bool IsValidEmailAddress(string s)
    {
        Regex regex = new Regex(@"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?");
        return regex.IsMatch(s);
    }
}
