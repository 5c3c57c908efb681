/*
 * Lets a tab control choose the server address that is stored in player preferences under "IP",
 * and on the Windows editor also under "CHAT_IP".
 */
using UnityEngine;
using clientProto;

public class ChooseIPTab : MonoBehaviour {	
	private SimpleTab _SimpleTab;
					
	void Awake()
	{
		_SimpleTab = GetComponent<SimpleTab>();		
		_SimpleTab.onTabChangeEvent += new SimpleTab.OnTabChangeDelegate(onChooseIP);
		
		// The selector is shown when auto-login is off, in debug builds, or on the Windows editor
		// or player, and is hidden otherwise.
		if(!GameConfig.autoLoginEnable || Debug.isDebugBuild ||
           Application.platform == RuntimePlatform.WindowsEditor ||
           Application.platform == RuntimePlatform.WindowsPlayer)
			gameObject.SetActive(true);
		else
			gameObject.SetActive(false);
	}
	
	public void onChooseIP(int dex)
	{
		if(!gameObject.activeSelf)
			return;
		UserData pUserData = Cookie.instance.getData<UserData>("USER_DATA");
		if(GameConfig.autoLoginEnable && pUserData.autoLogin == 1)
			return;
		
		var ip = string.Empty;
		// Index 0 uses the configured address; an index outside 0–4 leaves ip empty, and the empty
		// value is still stored.
		switch(_SimpleTab.selectedIndex)
		{
			case 0:
				ip = GameConfig.IP;
				break;
			case 1:
				ip = "10.10.77.140";
				break;
			case 2:
				ip = "10.10.77.125";
				break;
			case 3:
				ip = "10.10.77.141";
				break;
			case 4:
				ip = "10.10.77.142";
				break;
		}
		
		PlayerPrefs.SetString("IP", ip);
		if(Application.platform == RuntimePlatform.WindowsEditor)		
			PlayerPrefs.SetString("CHAT_IP", ip);
		
	}
}
