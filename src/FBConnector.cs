/*
 * Connects to Facebook once added to an object. Start reports success at once if already logged in
 * or in the editor; otherwise it shows a loading screen and starts FB.Init shortly after. SetInit
 * logs in if needed, AuthCallback reports the result, and Update gives up after the timeout if
 * init has not finished. Success creates FBAPI and calls sucessCallBack, failure calls
 * failCallBack, and either way the component removes itself.
 */
using System;
using UnityEngine;

public class FBConnector : MonoBehaviour
{

    public static FBConnector instance
    {
        get
        {
            return _instance;
        }
    }

    public Action sucessCallBack;
    public Action failCallBack;

    /// <summary>
    /// Seconds that Update waits for FB.Init to finish before treating the attempt as failed.
    /// </summary>
    private float timeout = 10f;
    private static FBConnector _instance;
    private float _startTime = 0F;
    private bool _fbInited = false;
    private bool _destroyed = false;

    void Start()
    {
        _instance = this;
   
        _startTime = Time.time;

        if (FB.IsLoggedIn || Application.isEditor)
        {
            DebugUtil.Log("FB has been logined in , directly onConnected");
            onConnected();
        }
        else
        {
            StageLoading.show();
            StageLoading.setTxt(LM.getText("com@initFB"));
            // Init starts 0.1 seconds later, after the loading screen is shown.
            Invoke("startInitFB", 0.1f);
        }
    }

    void Update()
    {
        if (_fbInited == false)
        {
            if ((Time.time - _startTime) >= timeout)
            {
                DebugUtil.Log("fb init time out");
                onConnectFail();
                // Resetting the start time keeps the timeout from firing again on later frames
                // before the destroy takes effect.
                _startTime = Time.time;
            }
        }
    }

    private void onConnectFail()
    {
        DebugUtil.Log("fb onConnectFail");
        if (failCallBack != null)
        {
            failCallBack();
        }
        // Destroys only this component, not its GameObject.
        Destroy(this);
    }

    private void startInitFB()
    {
        DebugUtil.Log("start init fb");
        FB.Init(SetInit, OnHideUnity, null);
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            if (FB.IsLoggedIn == false)
            {
                // Hides the loading screen when the app is paused without a Facebook session.
                StageLoading.hide();
            }
        }
    }

    void OnHideUnity(bool isGameShown)
    {
        DebugUtil.Log("FB OnHideUnity " + isGameShown + "  " + FB.IsLoggedIn);
    }

    void SetInit()
    {
        DebugUtil.Log("FB init complte");
        _fbInited = true;

        if (!FB.IsLoggedIn)
        {
            DebugUtil.Log("FB start login");
            FB.Login(string.Empty, AuthCallback);
        }
        else
        {
            onConnected();
        }
    }

    void AuthCallback(FBResult result)
    {
        DebugUtil.Log("AuthCallback  " + result);
        if (FB.IsLoggedIn)
        {
            onConnected();
        }
        else
        {
            onConnectFail();
        }
    }

    void onConnected()
    {
        DebugUtil.Log("FB onConnected " + sucessCallBack);
        // A connection that finishes after this component was destroyed creates no FBAPI and finds
        // the callbacks cleared by OnDestroy. It then logs out below instead.
        if (!_destroyed)
            FBAPI.create();
        if (sucessCallBack != null)
        {
            sucessCallBack();
        }

        if (_destroyed)
        {
            FB.Logout();
        }
        Destroy(this);
    }

    void OnDestroy()
    {
        // Clearing the callbacks and the static instance here keeps late Facebook callbacks from
        // reaching the caller.
        _destroyed = true;
        sucessCallBack = null;
        failCallBack = null;
        _instance = null;
    }
}
