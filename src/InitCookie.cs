/*
 * Seeds persisted client state on Awake. Version data and user data in the Cookie store are
 * created or updated, and each is written back only when something in it changed. Default values
 * for hint, push and translation keys are then set in PlayerPrefs, and keys that already exist are
 * never overwritten.
 */
using UnityEngine;
using clientProto;

public class InitCookie : MonoBehaviour {
	/// <summary>
	/// Static flag that is set true once Awake has run on any instance; nothing here resets it.
	/// </summary>
	public static bool inited;
				
	void Awake()
	{
		inited = true;
		bool dirty = false;

		VersionData pVersionData = Cookie.instance.getData<VersionData>("VERSION_DATA");
		if(pVersionData == null)
		{
			pVersionData = new VersionData();			
			// A fresh record starts with both the installed and the updating version equal to the
			// built-in source version.
			pVersionData.updatingVer = pVersionData.sourceVer = GameConfig.sourceVer;
			dirty = true;
		}
		// When the built-in source version compares newer than the stored one (compareVers returns
		// 1), both stored versions move up to it and the file list is emptied, so files recorded
		// for the older version are dropped.
		if(VersionUtil.compareVers(GameConfig.sourceVer, pVersionData.sourceVer) == 1)
		{
			pVersionData.updatingVer = pVersionData.sourceVer = GameConfig.sourceVer;
			pVersionData.fileList.Clear();
			dirty = true;
		}
		if(dirty)
			Cookie.instance.setData("VERSION_DATA", pVersionData);

		
		dirty = false;
		UserData userData = Cookie.instance.getData<UserData>("USER_DATA");
		if(userData == null)
		{
			userData = new UserData();
			dirty = true;
		}

		// With auto-login on and no stored name, the device unique identifier becomes the name and
		// the record is marked for saving.
		if (string.IsNullOrEmpty(userData.name)&&userData.autoLogin==1)
		{
			userData.name =SystemInfo.deviceUniqueIdentifier;
			dirty = true;
		}
		if(dirty)
			Cookie.instance.setData("USER_DATA", userData);
				
		
        // Quick hint toggles default to 1, push settings below default to 3, and the translate
        // status defaults to 1.
        if(!PlayerPrefs.HasKey("QuickHint_ShowBuff"))
            PlayerPrefs.SetInt("QuickHint_ShowBuff" ,  1) ;
        if(!PlayerPrefs.HasKey("QuickHint_ShowEvent"))
            PlayerPrefs.SetInt("QuickHint_ShowEvent" , 1) ;
        if(!PlayerPrefs.HasKey("QuickHint_ShowGift"))
            PlayerPrefs.SetInt("QuickHint_ShowGift" , 1) ;
        if(!PlayerPrefs.HasKey("QuickHint_ShowMission"))
            PlayerPrefs.SetInt("QuickHint_ShowMission" , 1) ;
        if(!PlayerPrefs.HasKey("QuickHint_ShowShortcut"))
            PlayerPrefs.SetInt("QuickHint_ShowShortcut" , 1) ;
        if(!PlayerPrefs.HasKey("QuickHint_Status"))
            PlayerPrefs.SetInt("QuickHint_Status" , 1) ;
		
		if(!PlayerPrefs.HasKey("pushM_Battle"))
            PlayerPrefs.SetInt("pushM_Battle" ,  3) ;
        if(!PlayerPrefs.HasKey("pushM_Relic"))
            PlayerPrefs.SetInt("pushM_Relic" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_Mail"))
            PlayerPrefs.SetInt("pushM_Mail" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_Prize"))
            PlayerPrefs.SetInt("pushM_Prize" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_Buff"))
            PlayerPrefs.SetInt("pushM_Buff" , 3 ) ;
        if(!PlayerPrefs.HasKey("pushM_Troop"))
            PlayerPrefs.SetInt("pushM_Troop" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_Production"))
            PlayerPrefs.SetInt("pushM_Production" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_SWeapon"))
            PlayerPrefs.SetInt("pushM_SWeapon" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_Mission"))
            PlayerPrefs.SetInt("pushM_Mission" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_Forge"))
            PlayerPrefs.SetInt("pushM_Forge" , 3) ;
        if(!PlayerPrefs.HasKey("pushM_Repair"))
            PlayerPrefs.SetInt("pushM_Repair" , 3) ;
		
		if(!PlayerPrefs.HasKey("Translate_Status"))
            PlayerPrefs.SetInt("Translate_Status" , 1) ;
	}
}
