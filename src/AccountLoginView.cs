/*
 * Login form for switching to another account: confirm checks field lengths and asks for
 * confirmation through an alert, then confirmLogin sends a login check behind a loading screen. A
 * successful check quits the game through QuitGameCommand. A failed one hides the loading screen
 * and removes both listeners, so a retry starts clean.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountLoginView : MonoBehaviour
{
	private void Start (){
		transform.parent.Find ("ViewTopUI").GetComponent<ViewTopView> ().setTitleName (LM.getText ("LoginView@loginBtn"));
	}

	public void confirm(){ //点击登录按钮  
		// Only a short password blocks here; a short account name is just marked red.
		if(this.GetTInputField("accounTxt").text.Length < 6){
			this.GetTInputField("accounTxt").GetComponent<Image>().color = Color.red;
		}else{
			this.GetTInputField("accounTxt").GetComponent<Image>().color = Color.white;
		}
		
		if(this.GetTInputField("pwdTxt").text.Length < 6){
			this.GetTInputField("pwdTxt").GetComponent<Image>().color = Color.red;
			return;
		}else{
			this.GetTInputField("pwdTxt").GetComponent<Image>().color = Color.white;
		}

        Alert.Show(LM.getText("com@switchAccountAlert2"), confirmLogin);
	}

    public void confirmLogin(object p)
    {
        string accounTxt = this.GetTInputField("accounTxt").text;
        string pwdTxt = this.GetTInputField("pwdTxt").text;

        // The root's DestroyWhenBackKey component is removed before the request goes out, so it no
        // longer acts on this view while login is pending.
        if (this.transform.root.GetComponent<DestroyWhenBackKey>() != null)
        {
            Destroy(this.transform.root.GetComponent<DestroyWhenBackKey>());
        }

        LoginService.Instance.addEventListener("ON_CHECK_LOGIN_SUCESS", onCheckSucess);
		LoginService.Instance.addEventListener("ON_CHECK_LOGIN_FAIL", onCheckFail);
		LoginService.Instance.reqCheckLogin(accounTxt, pwdTxt, 0);
		StageLoading.show();
    
    }

	private void onCheckSucess(TEvent e){
		new QuitGameCommand().excute();
	}

	private void onCheckFail(TEvent e){
		// Removing both listeners here lets the next confirmLogin add them again without
		// registering twice.
		StageLoading.hide();
		if(LoginService.hasInstance){
			LoginService.Instance.removeEventListener("ON_CHECK_LOGIN_SUCESS", onCheckSucess);
			LoginService.Instance.removeEventListener("ON_CHECK_LOGIN_FAIL", onCheckFail);
		}
	}

	private void OnDestroy(){
		if(LoginService.hasInstance){
			LoginService.Instance.removeEventListener("ON_CHECK_LOGIN_SUCESS", onCheckSucess);
			LoginService.Instance.removeEventListener("ON_CHECK_LOGIN_FAIL", onCheckFail);
		}
	}

	public void forgetPwd(){
        Application.OpenURL(GameConfig.regain_pwd_url);
	}
}
