/*
 * Page for accounts not yet registered: after a confirmation alert it opens the register or login
 * page, binds a Facebook login, or logs out. Facebook binding adds an FBConnector to this object,
 * and its success callback sends a type 1 registration with the Facebook user id and token. A
 * successful bind whose stored loginType is 1 quits the game, while a failure removes both
 * listeners and hides the loading screen.
 */
using UnityEngine;

public class AccountRegAndLogin : MonoBehaviour
{
    private void Start()
    {
        transform.parent.Find("ViewTopUI").GetComponent<ViewTopView>().setTitleName(LM.getText("com@accountManagement"));
    }

    public void register()
    {
        AccountView av = AccountView.create();
        av.viewName = AccountView.REG_VIEW;
        av.GetComponent<PreView>().preView = this.transform.root.gameObject;
    }

    public void login()
    {
        Alert.Show(LM.getText("com@switchAccountAlert"), confirmLogin);
    }

    private void confirmLogin(object p)
    {
        AccountView av = AccountView.create();
        av.viewName = AccountView.LOGIN_VIEW;
        av.GetComponent<PreView>().preView = this.transform.root.gameObject;
    }

    public void loginFB()
    {
        Alert.Show(LM.getText("com@loginFBNeedRestart"), confirmLoginFB);
    }

    private void confirmLoginFB(object param)
    {
        // FBConnector starts connecting from its own Start, so only the success callback is set
        // here.
        FBConnector fb = gameObject.AddComponent<FBConnector>();
        fb.sucessCallBack = onLoginFB;
    }

    public void logout()
    {
        Alert.Show(LM.getText("com@confirmLogoutHint2"), confirmLogout);
    }

    private void confirmLogout(object o)
    {
        // Same logout as the manage page: USER_DATA becomes a new record with autoLogin 0 before
        // the game quits.
        clientProto.UserData ud = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
        ud = new clientProto.UserData();
        ud.autoLogin = 0;
        Cookie.instance.setData("USER_DATA", ud);
        new QuitGameCommand().excute();
    }

    private void onLoginFB()
    {
        LoginService.Instance.addEventListener("ON_REGISTER", onBindFB);
        LoginService.Instance.addEventListener("ON_REGISTER_FAIL", onBindFBFail);
        // Registration type 1 passes the Facebook user id and access token in the account and
        // password slots, with an empty email.
        LoginService.Instance.reqRegist(1, FB.UserId, FB.AccessToken, string.Empty);
        StageLoading.show();
    }

    private void onBindFBFail(TEvent e)
    {
        LoginService.Instance.removeEventListener("ON_REGISTER", onBindFB);
        LoginService.Instance.removeEventListener("ON_REGISTER_FAIL", onBindFBFail);
        StageLoading.hide();
    }

    private void onBindFB(TEvent e)
    {
        StageLoading.hide();
        clientProto.UserData ud = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
        // Quits only when the stored data has loginType 1; otherwise the page stays open with the
        // loading screen hidden.
        if (ud != null && ud.loginType == 1)
        {
            new QuitGameCommand().excute();
        }
    }

    void OnDestroy()
    {
        LoginService.Instance.removeEventListener("ON_REGISTER", onBindFB);
        LoginService.Instance.removeEventListener("ON_REGISTER_FAIL", onBindFBFail);
    }
}
