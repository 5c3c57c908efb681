/*
 * Drives the login screen from scene start to loading the main scene. It picks a login path
 * (Facebook, account form, quick start, or stored auto-login credentials), connects the socket,
 * finding and caching a login IP first if none is stored, then asks `LoginService` to log in.
 * Connect and login results arrive as events and callbacks. On success the credentials are saved
 * to the cookie, stale downloaded resources may be deleted, and configuration loads before the
 * scene changes. Version-check events can interrupt with an app-store prompt or a resource update
 * that logs in again when it finishes. Connection failure and login failure return to a state
 * where the user can retry.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

using clientProto;
using data;

public class LoginView : MonoBehaviour
{

    private Button _loginBtn, _loginBtnAccount, _loginBtnQuick, _loginBtnWithFB;
    private GameObject _loginCanvas;
    private InitConfig _initConf;
    private InputField _nameTxt, _pwdTxt;

    void Awake()
    {
        // Without initialised cookie storage the stored user and version data this view reads are
        // not available, so control goes back to the init scene.
        if (!InitCookie.inited)
        {
            Application.LoadLevel("InitScene");
        }
    }

    /// <summary>
    /// Stored login record; it may be null before any login has been saved.
    /// </summary>
    UserData userData
    {
        get
        {
            return Cookie.instance.getData<UserData>("USER_DATA");
        }
    }

    void Start()
    {
        _initConf = GameObject.Find("InitConfig").GetComponent<InitConfig>();
        _loginBtn = transform.Find("Panel/vPanel/loginPanel/canvas/loginBtn").GetComponent<Button>();
        _loginBtnWithFB = transform.Find("Panel/vPanel/loginBtn2").GetComponent<Button>();
        _loginBtnQuick = transform.Find("Panel/vPanel/loginBtn3").GetComponent<Button>();
        _nameTxt = gameObject.GetTInputField("Panel/vPanel/loginPanel/canvas/nameTxt");
        _pwdTxt = gameObject.GetTInputField("Panel/vPanel/loginPanel/canvas/pwdTxt");
        _loginBtnAccount = gameObject.GetTButton("Panel/vPanel/loginPanel/loginBtn1");
        _loginCanvas = transform.Find("Panel/vPanel/loginPanel/canvas").gameObject;
        _loginCanvas.SetActive(false);

        // Shows the app version and the resource version recorded in the cookie, for example
        // "1.2/1.2.5".
        gameObject.GetTText("verTxt").text = GameConfig.appVer + "/" + Cookie.instance.getData<VersionData>("VERSION_DATA").updatingVer;

        checkNeedShowLoginPanel();

        SocketWrapper ss = SocketWrapper.Instance;
        ss.OnDisconnect += onDisConnect;

        // Short delay before choosing a login path, so it runs on a later frame than `Start`.
        Invoke("checkLogin", 0.03f);
    }

    void checkLogin()
    {
        UserData ud = userData;
        // Login type 1 marks a Facebook login; every other type goes to the stored-credential
        // path.
        if (ud.loginType == 1/*isFBLogin*/)
        {
            LoginWithFB();
        }
        else
        {
            onLoginedFB();
        }
    }

    void onLoginedFB()
    {
        // With valid auto-login data it logs straight in; otherwise the form is filled from the
        // stored record, if there is one.
        if (isAutoLogin)
        {
            login();
        }
        else
        {
            UserData ud = userData;
            _nameTxt.text = ud == null ? string.Empty : ud.name;
            _pwdTxt.text = ud == null ? string.Empty : ud.pwd;
        }
    }

    void checkNeedShowLoginPanel()
    {
        if (isAutoLogin)
        {
            transform.Find("Panel").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Panel").gameObject.SetActive(true);
            userInputEnbaled = true;
        }
    }

    /// <summary>
    /// True only when auto-login is enabled in config, a record is stored, its flag is 1, and its
    /// name is not empty.
    /// </summary>
    bool isAutoLogin
    {
        get
        {
            if (!GameConfig.autoLoginEnable)
            {
                return false;
            }
            UserData ud = userData;
            if (ud == null)
            {
                return false;
            }
            return ud.autoLogin == 1 && !string.IsNullOrEmpty(ud.name);
        }
    }

    void onConnectSucess()
    {
        DebugUtil.Log("OnConnectSucess in login view");
        SocketWrapper ss = SocketWrapper.Instance;
        // Both handlers are removed so that a later reconnect does not fire this login a second
        // time.
        ss.OnConnectSucess -= onConnectSucess;
        ss.OnConnectFail -= onConnectFail;

        login();
    }

    void onDisConnect()
    {
        // A dropped connection is handled just like a failed connect: clean up the loading UI and
        // offer a retry.
        onConnectFail();
    }

    void onConnectFail()
    {
        SocketWrapper ss = SocketWrapper.Instance;
        ss.OnConnectSucess -= onConnectSucess;
        ss.OnConnectFail -= onConnectFail;

        StageLoading.hide();

        if (GameObject.Find("UpdatingView") != null)
        {
            // Removes any resource-update view and closes the config loader so the retry alert is
            // not left under them.
            UnityEngine.Object.Destroy(GameObject.Find("UpdatingView"));
        }

        if (_initConf != null)
        {
            _initConf.close();
        }

        // Only one alert is shown, so repeated failures or disconnects do not stack prompts.
        if (!Alert.hasInstance)
        {
            Alert.Show(handleDisConnect, LM.getText("com@connectFail"), null, LM.getText("com@retry"));
        }
    }

    void handleDisConnect(object p)
    {
        // Clearing the cached IP makes `connect` ping for a fresh login server before retrying.
        PlayerPrefs.SetString("IP", string.Empty);
        connect();
    }

    void connect()
    {
        // With no cached IP it pings for a login server, caches the reply, and calls itself again;
        // an empty reply counts as a connect failure.
        if (!PlayerPrefs.HasKey("IP") || string.IsNullOrEmpty(PlayerPrefs.GetString("IP")))
        {
            StageLoading.show();
            StageLoading.setTxt(LM.getText("com@testInternet"));
            PingIP.ping(IPType.Login, (ip) =>
            {
                if (!string.IsNullOrEmpty(ip))
                {
                    GameConfig.IP = ip;
                    PlayerPrefs.SetString("IP", ip);
                    connect();
                }
                else
                {
                    onConnectFail();
                }
            });
            return;
        }

        GameConfig.IP = PlayerPrefs.GetString("IP");

        // Already connected: it skips the socket and continues into login at once.
        if (SocketWrapper.Instance.isConnected)
        {
            onConnectSucess();
            return;
        }

        SocketWrapper ss = SocketWrapper.Instance;
        // Removing before adding leaves exactly one subscription of each handler, however many
        // times `connect` runs.
        ss.OnConnectSucess -= onConnectSucess;
        ss.OnConnectFail -= onConnectFail;

        ss.OnConnectSucess += onConnectSucess;
        ss.OnConnectFail += onConnectFail;
        ss.Connect(GameConfig.IP, GameConfig.PORT);
        DebugUtil.Log("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ game is connecting server " + GameConfig.IP);
        userInputEnbaled = false;
        StageLoading.show();
        StageLoading.setTxt(LM.getText("login@connecting"));
    }

    public void clickLogin()
    {
        if (_nameTxt.text == string.Empty)
        {
            Alert.Show(null, LM.getText("com@nameIsEmpty"), null, string.Empty);
            return;
        }

        // The password is required only when auto-login is enabled in config.
        if (_pwdTxt.text == string.Empty && GameConfig.autoLoginEnable)
        {
            Alert.Show(null, LM.getText("com@pwdIsEmpty"), null, string.Empty);
            return;
        }
        TInstance<PlatformConfig>.GetInstance.TalkingData_AccountType = AccountType.REGISTERED;
        // Drops any Facebook connector and session so its callbacks cannot overwrite this account
        // login.
        suspendFB();
        login();
    }

    public void login()
    {
        // Login needs a live socket; `connect` ends in `onConnectSucess`, which calls `login`
        // again.
        if (!SocketWrapper.Instance.isConnected)
        {
            connect();
            return;
        }

        string name = _nameTxt.text;
        string pwd = _pwdTxt.text;
        int type = 0;
        // Auto-login uses the stored type and credentials in place of the form fields.
        if (isAutoLogin)
        {
            UserData ud = userData;
            type = ud.loginType;
            name = ud.name;
            pwd = ud.pwd;
        }

        DebugUtil.Log("Logining ----------------------------------------------------------------------------------------------------------------");
        DebugUtil.Log("name:" + name);
        // The password is masked in the log, so only whether one exists is recorded.
        DebugUtil.Log("pwd:" + (string.IsNullOrEmpty(pwd) ? string.Empty : "***"));
        DebugUtil.Log("type:" + type);
        // Success is signalled by the alliance simple-info event, which arrives after the login
        // data is filled in.
        LoginService.Instance.addEventListener("ON_GET_ALLIANCE_USER_SIMPLE_INFO", onLogined);
        LoginService.Instance.addEventListener("ON_LOGIN_FAIL", onLoginFail);
        LoginService.Instance.addEventListener("ON_MEET_NEW_VERSION", onMeetNewVersion);
        LoginService.Instance.reqLogin(name, pwd, type);
        userInputEnbaled = false;
        StageLoading.show();
        StageLoading.setTxt(LM.getText("login@logining"));
    }

    void onMeetNewVersion(TEvent e)
    {
        checkVer();
    }


    void onLogined(TEvent e)
    {
        UserData ud = new UserData();
        ud.id = LoginService.Instance.loginInfo.home_user_data.base_info.uin;
        ud.name = LoginService.Instance.loginInfo.login_name;
        ud.pwd = LoginService.Instance.loginInfo.password;
        ud.loginType = LoginService.Instance.loginInfo.type;
        // A successful login always turns auto-login on, so the next start skips the form.
        ud.autoLogin = 1;
        Cookie.instance.setData("USER_DATA", ud);
        checkNeedDelOldUpdatedFiles();
        initConf();
    }

    void checkNeedDelOldUpdatedFiles()
    {
        string serSourceVer = LoginService.Instance.serSourceVer;
        // An empty server resource version means there is nothing to compare, so no files are
        // touched.
        if (serSourceVer == string.Empty)
        {
            return;
        }
        //客户端资源版本 比 服务器资源版本要大 且 客户端的资源版本大于客户端记录的更新过的版本
        if (VersionUtil.compareVers(GameConfig.sourceVer, serSourceVer) >= 0)
        {
            VersionData vData = Cookie.instance.getData<VersionData>("VERSION_DATA");
            if (vData == null)
            {
                return;
            }
            if (VersionUtil.compareVers(GameConfig.sourceVer, vData.updatingVer) >= 0)
            {
                //删除本地之前更新的文件
                String path = Application.persistentDataPath + "/Resources/";
                // `GetDirectoryName` on a path that ends in a slash gives the Resources folder
                // itself, which is the folder checked and then deleted.
                String spath = Path.GetDirectoryName(path);
                if (Directory.Exists(spath))
                {
                    try
                    {
                        Directory.Delete(path, true);
                        DebugUtil.Log("deleted old updated files");
                    }
                    catch (Exception e)
                    {
                        // A failed delete is only logged; login goes on either way.
                        DebugUtil.LogWarning(e.Message);
                    }
                }
            }
        }
    }

    void checkVer()
    {//检查本地及服务器的资源及程序版本
        string serSourceVer = LoginService.Instance.serSourceVer;
        string serAppVer = LoginService.Instance.serAppVer;
        // An app update takes priority; a resource update is considered only when the app version
        // is current.
        if (VersionUtil.needUpdateAppVer)
        {
            StageLoading.hide();
            DebugUtil.LogWarning("服务器的程序版本比本地要大");
            Alert.Show(updateAppVersion, LM.getText("com@updateAppVer", GameConfig.appVer, serAppVer), null, string.Empty);
        }
        else if (VersionUtil.needUpdateSourceVer)
        {
            StageLoading.hide();
            UpdatingView updatingView = UpdatingView.create();
            updatingView.onCompleteAction = () =>
            {
                //	服务器的资源版本比本地的要大
                LM.reset();
                this.login();
            };
            updatingView.GetComponent<UpdateManager>().updateToVersion(serSourceVer);
        }
    }

    void initConf()
    {
        gameObject.GetTText("verTxt").text = GameConfig.appVer + "/" + Cookie.instance.getData<VersionData>("VERSION_DATA").updatingVer;
        StageLoading.show();
        StageLoading.setTxt(LM.getText("login@confIniting", string.Empty));
        // On completion a present `loginInfo` loads the main scene; otherwise the stored record is
        // reset to no auto-login and the form is shown again.
        _initConf.init(() =>
        {
            if (LoginService.Instance.loginInfo != null)
            {
                Application.LoadLevel("BuildingScene");
            }
            else
            {
                StageLoading.hide();
                UserData ud = new UserData();
                ud.autoLogin = 0;
                Cookie.instance.setData("USER_DATA", ud);
                checkNeedShowLoginPanel();
                userInputEnbaled = true;
            }
        }, (float p) =>
        {
            // Progress runs from 0 to 1 and is shown as a whole percent, for example 0.42 becomes
            // "42%".
            StageLoading.setTxt(LM.getText("login@confIniting", (int)(p * 100) + "%"));
        });
    }

    void onLoginFail(TEvent e)
    {
        StageLoading.hide();
        userInputEnbaled = true;

        // A failed auto-login replaces the stored record with a blank one whose auto-login is off,
        // so the next attempt shows the form instead of repeating the same failure.
        if (isAutoLogin)
        {
            UserData ud = new UserData();
            ud.autoLogin = 0;
            Cookie.instance.setData("USER_DATA", ud);
            checkNeedShowLoginPanel();
        }
    }

    void OnDestroy()
    {
        // Listeners are removed only when the singletons exist, so teardown does not depend on a
        // service that is already gone.
        if (LoginService.hasInstance) LoginService.Instance.removeEventListener("ON_GET_ALLIANCE_USER_SIMPLE_INFO", onLogined);
        if (LoginService.hasInstance) LoginService.Instance.removeEventListener("ON_LOGIN_FAIL", onLoginFail);
        if (LoginService.hasInstance) LoginService.Instance.removeEventListener("ON_MEET_NEW_VERSION", onMeetNewVersion);
        if (SocketWrapper.hasInstance)
        {
            SocketWrapper.Instance.OnDisconnect -= this.onDisConnect;
            SocketWrapper.Instance.OnConnectSucess -= this.onConnectSucess;
            SocketWrapper.Instance.OnConnectFail -= this.onConnectFail;
        }
    }

    public void onForgetPwd()
    {
        Application.OpenURL(GameConfig.regain_pwd_url);
    }

    void updateAppVersion(object p)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(GameConfig.appstore_url);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(GameConfig.googleplay_url);
        }
        // The game quits after opening the store page, and also on platforms where no store link
        // is opened.
        new QuitGameCommand().excute(null);
    }

    /// <summary>
    /// Disabling input also hides the whole panel, which is why the loading screens call it with
    /// false.
    /// </summary>
    public bool userInputEnbaled
    {
        set
        {
            bool enable = value;
            _loginBtn.interactable = _loginBtnWithFB.interactable = _loginBtnQuick.interactable = enable;
            transform.Find("Panel").gameObject.SetActive(value);
        }
    }

    // FB

    public void LoginWithFB()
    {
        clearAccountInUI();
        TInstance<PlatformConfig>.GetInstance.TalkingData_AccountType = AccountType.TYPE1;
        // The connector runs the Facebook login; one of the two callbacks below finishes the flow.
        FBConnector connector = this.gameObject.AddComponent<FBConnector>();
        connector.sucessCallBack = () =>
        {
            DebugUtil.Log("loginview get fb sucessCallBack");
            UserData ud = Cookie.instance.getData<UserData>("USER_DATA");
            if (FB.IsLoggedIn)
            {
                // The Facebook user id and access token are stored as name and password and sent
                // to the server as login type 1.
                ud.name = FB.UserId;
                ud.pwd = FB.AccessToken;
            }
            else
            {
                ud.name = string.Empty;
                ud.pwd = string.Empty;
            }
            ud.loginType = 1;
            ud.autoLogin = 1;
            Cookie.instance.setData("USER_DATA", ud);
            // The record now has auto-login set, so this continues into `login` when auto-login is
            // enabled in config.
            this.onLoginedFB();
        };
        connector.failCallBack = () =>
        {
            DebugUtil.Log("loginview get fb failCallBack");
            StageLoading.hide();
            userInputEnbaled = true;

            // A failed Facebook login turns auto-login off and shows the form.
            UserData ud = Cookie.instance.getData<UserData>("USER_DATA");
            ud.autoLogin = 0;
            Cookie.instance.setData("USER_DATA", ud);
            checkNeedShowLoginPanel();
        };
    }

    public void quickStart()
    {
        clearAccountInUI();
        TInstance<PlatformConfig>.GetInstance.TalkingData_AccountType = AccountType.ANONYMOUS;
        suspendFB();
        UserData ud = Cookie.instance.getData<UserData>("USER_DATA");
        ud.loginType = 0;
        ud.autoLogin = 1;
        ud.pwd = string.Empty;
        // Quick start uses the device identifier as the account name with an empty password.
        ud.name = SystemInfo.deviceUniqueIdentifier;
        Cookie.instance.setData("USER_DATA", ud);
        login();
    }

    void suspendFB()
    {
        if (this.gameObject.GetComponent<FBConnector>())
        {
            Destroy(this.gameObject.GetComponent<FBConnector>());
        }

        if (FB.IsLoggedIn)
        {
            FB.Logout();
        }
    }
    void clearAccountInUI()
    {
        _nameTxt.text = _pwdTxt.text = string.Empty;
    }

    public void showAccountLoginView(bool value)
    {
        // Switches between the account form and the other login buttons; only one group is visible
        // at a time.
        _loginBtnAccount.gameObject.SetActive(!value);
        _loginCanvas.gameObject.SetActive(value);
        _loginBtnQuick.gameObject.SetActive(!value);
        _loginBtnWithFB.gameObject.SetActive(!value);
    }
}
