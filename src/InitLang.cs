/*
 * Chooses the startup language and saves it in PlayerPrefs. A saved "LANG" value takes priority.
 * Otherwise the system language maps Arabic to 3, Chinese to 2 and any other language to 1, and
 * that choice is saved for later launches.
 */
using UnityEngine;

#region must shifted to Init project.
public class InitLang : MonoBehaviour
{
	public TextAsset langXML_en;
	public TextAsset langXML_zh;
	public TextAsset langXML_ar;
	
	void Awake ()
	{
		if(!PlayerPrefs.HasKey ("Translate_Target_Code"))
		{
			PlayerPrefs.SetString("Translate_Target_Code", LocalizationConfProxy.GetInstance.GetTranslateCodeBySystemLanguage(Application.systemLanguage.ToString()));
		}

		if(PlayerPrefs.HasKey ("LANG"))
		{
			LM.CURRENT_LANG = PlayerPrefs.GetInt("LANG");
		}
		else
		{
			if(Application.systemLanguage == SystemLanguage.Arabic)
				LM.CURRENT_LANG = 3;
			else if(Application.systemLanguage == SystemLanguage.Chinese)
				LM.CURRENT_LANG = 2;
			else
				LM.CURRENT_LANG = 1;
			
			PlayerPrefs.SetInt("LANG", LM.CURRENT_LANG);
		}
	}
}
#endregion
