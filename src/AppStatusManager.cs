/*
 * Persistent singleton that reacts to the app pausing and resuming. On resume it re-activates the
 * Facebook app on mobile and sets 31 fps. On pause it tells the push and analytics managers,
 * closes the game and chat sockets, and drops to 4 fps. During a purchase, pause handling stops
 * after the Facebook step and leaves runInBackGround unchanged.
 */
using UnityEngine;

public class AppStatusManager : MonoBehaviour
{
    private static AppStatusManager _instance;
	private static bool _runInBackGround = false;
    void Awake()
    {
        // A second instance destroys itself before touching any state, so the first one survives
        // scene loads alone.
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }

		// Only the Windows player and editor keep running while unfocused.
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			Application.runInBackground = true;
		}
		else
		{
			Application.runInBackground = false;
		}

        _instance = this;
        DontDestroyOnLoad(gameObject);
		activeFBApp();
    }

	private void activeFBApp()
	{
		// Facebook activation happens only on Android and iOS.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else
		{
			return;
		}
		if(FB.IsInitialized)
		{
			FB.ActivateApp();
			DebugUtil.Log("active fb ");
		}
		else
		{
			// The init callback is built once and cached in the static avd, so repeated resumes
			// reuse the same delegate.
			if(avd == null)
			{
				avd = () => {
					FB.ActivateApp();
					DebugUtil.Log("active fb ");
				};
			}
			FB.Init(avd);
		}
	}

	private static Facebook.InitDelegate avd;
	
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{//返回游戏 重新连接fb
			activeFBApp();
		}
      
		//不做任何断开连接操作....
        if (AInAppPurchaseManager.GetInstance.bIsPurchasing) return;

		_runInBackGround = paused;

		DebugUtil.Log("game paused " + paused);
        handleApplicationPush(paused);
		
        // While an FBConnector exists, pausing leaves the sockets and frame rate as they are.
        if (paused)
        {
			if(FBConnector.instance != null)
			{
				DebugUtil.LogWarning("Game Pause ignored " + paused + ", as there is a FBConnector");
				return;
			}

            disconnect();
            Application.targetFrameRate = 4;

			if (NotificationRegistrationManager.HasInstance)
			{
				NotificationRegistrationManager.GetInstance.Logout();
			}
        }
        else
        {
            Application.targetFrameRate = 31;
        }
	}

    private void handleApplicationPush(bool bIsPause)
    {
        APushNotificationManager.GetInstance.OnApplicationPause(bIsPause);
        TalkingDataManager.GetInstance.OnApplicationPause(bIsPause);
    }

    private void disconnect()
    {
        // On the login scene no socket is closed, and the game quits only if no login info exists
        // yet. The reconnect scene is left untouched as well.
        if (Application.loadedLevelName == "LoginScene")
        {
            if (!LoginService.hasInstance || null == LoginService.Instance.loginInfo)
            {
                new QuitGameCommand().excute();
            }
            return;
        }
        else if (Application.loadedLevelName == "ReconnectingScene")
            return;

        if (SocketWrapper.hasInstance)
        {
            SocketWrapper.Instance.Close();
        }
        if (SocketWrapperChat.hasInstance)
        {
            SocketWrapperChat.Instance.Close();
        }
    }

	public static bool runInBackGround
	{
		get
		{
			return _runInBackGround;
		}
	}
}
