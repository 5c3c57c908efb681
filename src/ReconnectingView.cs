/*
 * Drives the reconnect screen: it reconnects the socket if needed, logs in again with the saved
 * user data, and loads the previous scene on success. Start cancels pending invokes and schedules
 * login or connect; connect finds the server IP, pinging when none is saved, then subscribes to
 * the socket's success and failure events and connects. A connect failure clears the saved IP so
 * the next attempt pings again, and offers a retry that calls connect. A login failure offers a
 * retry that calls login, and OnDestroy removes every handler.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using clientProto;
public class ReconnectingView : MonoBehaviour {

    /// <summary>
    /// Scene to return to after login; an empty value loads BuildingScene.
    /// </summary>
    public static string preSceneName=string.Empty;
    private Text _txt;
    private MonoBehaviour _myself;
    private void Start()
    {
        // Invoke works by method name; the short delay moves the first attempt to a later frame.
        CancelInvoke("connect");
        CancelInvoke("login");
        _txt = this.GetTText("Panel/Text");
        
        if (SocketWrapper.Instance.isConnected)
        {
            Invoke("login",0.01f);
        }
        else
        {
            Invoke("connect", 0.01f);
        }
        // Any disconnect while this view exists is handled as a connect failure.
        SocketWrapper.Instance.OnDisconnect += onDisconnect;
    }

    void onDisconnect()
    {
        onConnectFail();
    }

    private void onConnectSucess()
    {
        DebugUtil.Log("OnConnectSucess in Reconnecting view");
        SocketWrapper.Instance.OnConnectSucess -= onConnectSucess;
        SocketWrapper.Instance.OnConnectFail -= onConnectFail;

        login();
    }
    private void onConnectFail()
    {
        SocketWrapper.Instance.OnConnectSucess -= onConnectSucess;
        SocketWrapper.Instance.OnConnectFail -= onConnectFail;
        // Clearing the stored IP makes the next connect ping for an address again.
        PlayerPrefs.SetString("IP", string.Empty);

        // If an alert is already showing, this failure adds no second one.
        if (!Alert.hasInstance)
        {
            Alert.Show(collectAgain, LM.getText("com@connectFail"), null);
        }
    }

    private void collectAgain(object p)
    {
        connect();
    }

    private void connect()
    {
        // With no saved IP, the ping callback stores the IP it got and calls connect again, which
        // then takes the other branch.
        if (!PlayerPrefs.HasKey("IP") || string.IsNullOrEmpty(PlayerPrefs.GetString("IP")))
        {
            _txt.text = LM.getText("com@testInternet");
            PingIP.ping(IPType.Login,delegate(string ip) {
                if (ip != null && ip != string.Empty)
                {
                    GameConfig.IP = ip;
                    PlayerPrefs.SetString("IP", ip);
                    connect();
                }
                else
                {
                    onConnectFail();
                    return;
                }
            });
        }else
        {
            GameConfig.IP = PlayerPrefs.GetString("IP");
            DebugUtil.Log("Connect");
            // Removing before adding keeps a single subscription of each handler across repeated
            // attempts.
            SocketWrapper.Instance.OnConnectSucess -= onConnectSucess;
            SocketWrapper.Instance.OnConnectFail -= onConnectFail;

            SocketWrapper.Instance.OnConnectSucess += onConnectSucess;
            SocketWrapper.Instance.OnConnectFail += onConnectFail;

            SocketWrapper.Instance.Connect(GameConfig.IP, GameConfig.PORT);

            _txt.text = LM.getText("login@connecting");
        }
        
    }

    private void login()
    {
        // Connects first, and onConnectSucess calls login again once the socket is up.
        if (!SocketWrapper.Instance.isConnected)
        {
            connect();
            return;
        }
        UserData userData = Cookie.instance.getData<UserData>("USER_DATA");

        // For loginType 1 while FB.IsLoggedIn is false, an FBConnector is added whose success
        // callback re-enters login.
        if (userData.loginType == 1 && !FB.IsLoggedIn)
        {
            this.gameObject.AddComponent<FBConnector>().sucessCallBack = login;
            return;
        }

        // Login counts as done when ON_GET_ALLIANCE_USER_SIMPLE_INFO arrives.
        LoginService.Instance.addEventListener("ON_GET_ALLIANCE_USER_SIMPLE_INFO", onLogined);
        LoginService.Instance.addEventListener(LoginService.ON_LOGIN_FAIL, onLoginFail);

        LoginService.Instance.reqLogin(userData.name.ToString(), userData.pwd,userData.loginType);
        _txt.text = LM.getText("login@logining");
    }

    private void onLogined(TEvent e)
    {
        if (preSceneName == string.Empty)
        {
            preSceneName = "BuildingScene";
        }
        Application.LoadLevelAsync(preSceneName);        
    }

    private void onLoginFail(TEvent e)
    {
        StageLoading.hide();
        LoginService.Instance.removeEventListener("ON_GET_ALLIANCE_USER_SIMPLE_INFO", onLogined);
        LoginService.Instance.removeEventListener(LoginService.ON_LOGIN_FAIL, onLoginFail);
        // An existing alert clone is destroyed by name so the retry alert replaces it.
        if(GameObject.Find("Alert(Clone)") != null)
        {
            Destroy(GameObject.Find("Alert(Clone)"));
        }
        Alert.Show(loginAgain, LM.getText("com@loginFail"), null, LM.getText("com@retry"));
    }

    private void loginAgain(object p)
    {
        login();
    }

    private void OnDestroy()
    {
        LoginService.Instance.removeEventListener("ON_GET_ALLIANCE_USER_SIMPLE_INFO", onLogined);
        LoginService.Instance.removeEventListener(LoginService.ON_LOGIN_FAIL, onLoginFail);
        SocketWrapper.Instance.OnConnectSucess -= onConnectSucess;
        SocketWrapper.Instance.OnConnectFail -= onConnectFail;
        SocketWrapper.Instance.OnDisconnect -= onDisconnect;
    }
}
