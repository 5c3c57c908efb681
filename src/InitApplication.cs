/*
 * On Awake, sets app-wide options such as frame rate, screen sleep and debug flags, and
 * initializes the singleton managers.
 */
using UnityEngine;

public class InitApplication : MonoBehaviour
{
	// Use this for initialization
	void Awake()
	{
		Application.targetFrameRate = 31;  //设置游戏帧率          
		
		if (Debug.isDebugBuild)
		{
			DebugUtil.EnableLog = true;
			DebugUtil.Log(this);
			
			// Each HasInstance check skips Initialize when the singleton already exists, so
			// running Awake again never initializes an existing one twice.
			if (!LocalLogUtil.HasInstance)
			{
				LocalLogUtil.GetInstance.Initialize();
			}
		}
		
		if (!TInstance<NotificationRegistrationManager>.HasInstance)
		{
			TInstance<NotificationRegistrationManager>.GetInstance.Initialize();
		}
		
		if (!TInstanceWithEventDispatcher<PurchaseIDConfProxy>.HasInstance)
		{
            TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.Initialize();
		}
        
		if (!TInstance<TranslateManager>.HasInstance)
		{
			TInstance<TranslateManager>.GetInstance.Initialize();
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		GameConfig.isDebugingBuild = Debug.isDebugBuild;
	}
}
