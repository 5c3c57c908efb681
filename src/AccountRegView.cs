/*
 * Registration form: confirm checks account length, password length and the repeated password.
 * Each failure marks its field red, shows a hint and stops. The email is sent as typed, with no
 * check. ON_REGISTER destroys the whole view root and shows a success hint, and OnDestroy removes
 * the listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountRegView : MonoBehaviour
{
    private void Start()
    {
        transform.parent.Find("ViewTopUI").GetComponent<ViewTopView>().setTitleName(LM.getText("com@registerAccount"));
    }

    public void confirm()
    {
        // Account name and password each need at least six characters, e.g. "abcde" fails and
        // "abcdef" passes.
        if (this.GetTInputField("accountTxt").text.Length < 6)
        {
            this.GetTInputField("accountTxt").GetComponent<Image>().color = Color.red;
            GameHint.show(LM.getText("com@accountNameInvalid"), null, 0f, true);
            return;
        }
        this.GetTInputField("accountTxt").GetComponent<Image>().color = Color.white;
        if (this.GetTInputField("pwdTxt1").text.Length < 6)
        {
            this.GetTInputField("pwdTxt1").GetComponent<Image>().color = Color.red;
            GameHint.show(LM.getText("com@accountPwdInvalid"), null, 0f, true);
            return;
        }
        this.GetTInputField("pwdTxt1").GetComponent<Image>().color = Color.white;
        if (this.GetTInputField("pwdTxt2").text != this.GetTInputField("pwdTxt1").text)
        {
            this.GetTInputField("pwdTxt2").GetComponent<Image>().color = Color.red;
            GameHint.show(LM.getText("com@accountPwdInvalid2"), null, 0f, true);
            return;
        }
        this.GetTInputField("pwdTxt2").GetComponent<Image>().color = Color.white;
        string accountTxt = this.GetTInputField("accountTxt").text;
        string pwdTxt1 = this.GetTInputField("pwdTxt1").text;
        string mailTxt = this.GetTInputField("mailTxt").text;
        LoginService.Instance.addEventListener("ON_REGISTER", onReginsered);
		// Registration type 0 carries the typed account and password, unlike type 1, which the
		// Facebook binding uses.
		uint reqId = LoginService.Instance.reqRegist(0, accountTxt, pwdTxt1, mailTxt);
		ButtonLoading.show(reqId, this.GetTButton("Button"), null);
    }

    private void onReginsered(TEvent e)
    {
        // Destroying the root ends this view too, and its OnDestroy then removes the ON_REGISTER
        // listener.
        Destroy(this.transform.root.gameObject);
        GameHint.show(LM.getText("com@register_sucess"), null, 0f, true);
    }

    void OnDestroy()
    {
        if (LoginService.hasInstance)
        {
            LoginService.Instance.removeEventListener("ON_REGISTER", onReginsered);
        }
    }
}
