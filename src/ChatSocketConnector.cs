/*
 * Keeps one persistent GameObject that connects the chat socket and reconnects it, driven by
 * delayed Invoke calls. A connection attempt first makes sure an address is cached in PlayerPrefs,
 * pinging for one when none is stored. Disconnects and failures schedule new attempts, and a
 * failure also clears the cached address. On success the connector asks ChatService for the world
 * history, plus the union history when the player has union data. Scene loads reset the retry
 * counter and start the cycle again.
 */
using UnityEngine;


public class ChatSocketConnector : MonoBehaviour {

    /// <summary>
    /// Holds the first surviving object; later copies see it set in Awake and destroy themselves.
    /// </summary>
    static GameObject _instance = null;
    /// <summary>
    /// Counts tryReconnect calls since the last scene load.
    /// </summary>
    int retryTimes = 0;
    void Awake()
    {
        if (_instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            // Reading Instance creates the socket wrapper before the first attempt is scheduled.
            SocketWrapperChat wrapper = SocketWrapperChat.Instance; // 初始实例
            DebugUtil.Log(wrapper);
            _instance = this.gameObject;
            waitToRetry(1f);
            DontDestroyOnLoad(gameObject);
        }
    }
    /// <summary>
    /// Without a cached address it returns right after starting the ping; the ping callback calls
    /// connect again once an address is stored.
    /// </summary>
    void connect()
    {
        if (!needConnect)
        {
            waitToRetry(3f);
            return;
        }
        //获取ip
        if (!PlayerPrefs.HasKey("CHAT_IP") || string.IsNullOrEmpty(PlayerPrefs.GetString("CHAT_IP"))) { 
            PingIP.ping(IPType.Chat, (string ip) =>
            {
                if (ip != null && ip != string.Empty)
                {
                    GameConfig.CHAT_IP = ip;
                    PlayerPrefs.SetString("CHAT_IP", ip);
                    connect();
                }
                else
                {
                    onConnectFail();
                }
            });
            return;
        }
        SocketWrapperChat wrapper = SocketWrapperChat.Instance;
        if (!wrapper.isConnected)
        {

            // Removing each handler before adding it keeps repeated connect calls from subscribing
            // the same handler twice.
            wrapper.OnDisconnect -= onDisConnect;
            wrapper.OnConnectSucess -= onConnectSucess;
            wrapper.OnConnectFail -= onConnectFail;
            wrapper.OnDisconnect += onDisConnect;
            wrapper.OnConnectSucess += onConnectSucess;
            wrapper.OnConnectFail += onConnectFail;
            GameConfig.CHAT_IP = PlayerPrefs.GetString("CHAT_IP");
            wrapper.Connect(GameConfig.CHAT_IP, GameConfig.CHAT_PORT);
            DebugUtil.Log("++++++++++++++++++++++++++++++++++++++++ Connect chat server  " + GameConfig.CHAT_IP + ":" + GameConfig.CHAT_PORT);
        }
    }
	void onDisConnect()
    {
        waitToRetry(5f);
    }
	void onConnectFail()
	{
        // Clearing the cached address makes the next attempt ping for a new one.
        PlayerPrefs.SetString("CHAT_IP", string.Empty);
        waitToRetry(5f);
	}
	void tryReconnect()
    {
        if (needConnect)
        {
            retryTimes++;
            // Stops scheduling at the third call: the 1st and 2nd calls connect, the 3rd returns
            // with nothing pending until the next scene load.
            if (retryTimes >= 3)
            {
                return;
            }
            connect();
        }
        else
        {
            // While not needed (connected or in a login scene) it keeps polling every 10 seconds
            // without counting retries.
            waitToRetry(10f);
        }
    }
    void waitToRetry(float delay)
    {
        // Cancelling first leaves at most one pending tryReconnect, so the latest delay wins.
        CancelInvoke("tryReconnect");
        Invoke("tryReconnect", delay);
    }

    bool needConnect
    {
        get
        {
            if (SocketWrapperChat.Instance.isConnected)
            {
                return false;
            }
            if (Application.loadedLevelName == "LoginScene" || Application.loadedLevelName == "ReconnectingScene")
            {
                return false;
            }
            return true;
        }
    }

    void onConnectSucess()
    {
        CancelInvoke("tryReconnect");
        DebugUtil.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!SocketWrapperChat connect sucess");
        // reqChatRecord with 0, 0 clears each list before its history arrives. The union request
        // is sent only when loginInfo has union_data.
        ChatService.instance.reqChatRecord(1, 0, 0, LoginService.Instance.userPosition.k);
        if (LoginService.hasInstance && LoginService.Instance.loginInfo!=null && LoginService.Instance.loginInfo.union_data != null)
        {
            ChatService.instance.reqChatRecord(2, 0, 0, LoginService.Instance.userPosition.k);
        }
    }
    void OnDestroy()
    {
        // hasInstance is checked so shutdown does not create a wrapper just to unsubscribe.
        if (SocketWrapperChat.hasInstance)
        {
            SocketWrapperChat wrapper = SocketWrapperChat.Instance;
            wrapper.OnDisconnect -= onDisConnect;
            wrapper.OnConnectSucess -= onConnectSucess;
            wrapper.OnConnectFail -= onConnectFail;
        }
        // A duplicate destroyed in Awake is not the registered object, so it leaves _instance
        // alone.
        if (_instance == gameObject)
        {
            _instance = null;
        }
    }
    void OnLevelWasLoaded(int level)
    {
        retryTimes = 0;
        waitToRetry(1f);
    }
}
