/*
 * Account management page: Start shows the account name and switches buttons by the stored
 * loginType, and the handlers open other account pages or log out. Logging out overwrites the
 * stored USER_DATA with a fresh record whose autoLogin is 0, then quits the game.
 */
using UnityEngine;

public class AccountManageView : MonoBehaviour
{
	private void Start (){
		transform.parent.Find ("ViewTopUI").GetComponent<ViewTopView> ().setTitleName (LM.getText ("com@accountManagement"));
        clientProto.UserData ud = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
        // The name comes from FBAPI only when loginType is 1 and an FBAPI user is loaded;
        // otherwise the server login info supplies it.
        if (ud.loginType == 1 && FBAPI.instance!=null && FBAPI.instance.myUserVO!=null)
        {
            this.GetTText("account/accountTxt").text = FBAPI.instance.myUserVO.name;
        }
        else
        {
            this.GetTText("account/accountTxt").text = LoginService.Instance.loginInfo.home_user_data.base_info.user_name;
        }
    
        // The password and email change buttons show only for loginType 0, and the fb marker only
        // for loginType 1.
        this.transform.Find("changePwdBtn").gameObject.SetActive(ud.loginType==0);
        this.transform.Find("changeMailBtn").gameObject.SetActive(ud.loginType == 0);
        this.transform.Find("account/fb").gameObject.SetActive(ud.loginType == 1);
	}

    public void changePwd()
    {
        AccountView av = AccountView.create();
        av.viewName = AccountView.PWD_VIEW;
        // The new AccountView records this view's root in its PreView component.
        av.GetComponent<PreView>().preView = this.transform.root.gameObject;
    }

    public void changeMail()
    {
        AccountView av = AccountView.create();
        av.viewName = AccountView.MAIL_VIEW;
        av.GetComponent<PreView>().preView = this.transform.root.gameObject;
    }

    public void logout()
    {
        Alert.Show(LM.getText("com@confirmLogoutHint"), confirmLogout);
    }

    private void confirmLogout(object o)
    {
        clientProto.UserData ud = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
        // Replacing the record drops every stored field, so only autoLogin 0 is set when the game
        // quits.
        ud = new clientProto.UserData();
        ud.autoLogin = 0;
        Cookie.instance.setData("USER_DATA", ud);
        quitGame();
    }

    private void quitGame()
    {
        new QuitGameCommand().excute();
    }

    private void close()
    {
        Destroy(this.transform.root.gameObject);
    }
}
