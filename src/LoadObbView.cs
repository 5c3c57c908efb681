/*
 * On Android with OBB loading enabled, shows a screen that waits for the main expansion file,
 * loads it through WWW and then opens the login scene; on other platforms it opens that scene at
 * once. Start checks whether the file is present, loadObb requests a fetch and then waits, and
 * Update shows download progress while a request exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadObbView : MonoBehaviour {
				
	/** 展开扩展文件路径 */
	private string expPath = string.Empty;
	/** 下一个场景 */		
	private string nextScene = "LoginScene";
	private WWW www;
	private Text _txt;
	private	bool alreadyLogged;
	private	bool downloadStarted;
	
	
	public string strExpPath
	{
		get{return expPath;}
	}
	public bool bIsAlreadyLogged
	{
		get{return alreadyLogged;}
	}
	
	void OnEnable()
	{
		// The canvas stays hidden until Start decides the OBB path is needed, so skipped platforms
		// never show it.
		GetComponent<Canvas>().enabled = false;
	}
	
	void Start()
	{
		if(!GameConfig.loadObbEnable ||
           Application.platform != RuntimePlatform.Android ||
           Application.isEditor)
		{
			Application.LoadLevel(nextScene);
			return;
		}
		
		_txt = transform.Find("LoadingInfo/Text").GetComponent<Text>();
		transform.Find("Panel/Text").GetComponent<Text>().text = LM.getText("com@loadObbHint");
		transform.Find("Panel/Panel/Button/Text").GetComponent<Text>().text = LM.getText("com@OK");
		
		GetComponent<Canvas>().enabled = true;
		
		expPath = GooglePlayDownloader.GetExpansionFilePath();
		if(expPath == null)
		{
			_txt.text = "Storage Error";
		}
		else
		{
			string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			string patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);
			if(!alreadyLogged)
			{
				alreadyLogged = true;
				DebugUtil.Log("expPath = " + expPath);
				DebugUtil.Log("Main = " + mainPath);
				// If the main file is already present, loading starts at once; otherwise the info
				// text is hidden and the hint panel stays up until loadObb runs.
				if(mainPath != null)
					StartCoroutine(loadLevel());
				else
					_txt.gameObject.SetActive(false);
			}
		}
	}
	public void loadObb()
	{
		GooglePlayDownloader.FetchOBB();
		StartCoroutine(loadLevel());
	}
	IEnumerator loadLevel()
	{
		_txt.gameObject.SetActive(true);

		_txt.text = LM.getText("com@initing:", "0%");
		
		transform.Find("Panel").gameObject.SetActive(false);
		_txt.text = string.Empty;
		string mainPath = null;

		// Polls every half second until the main file path resolves, with no timeout.
		while(mainPath == null)
		{
			yield return new WaitForSeconds(0.5f);
			_txt.text = LM.getText("com@loadingObb");
			mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			DebugUtil.Log("waiting mainPath " + mainPath);
		}
		// The flag lets only one coroutine start the load, even when Start and loadObb both start
		// one; any other coroutine ends after its wait.
		if(!downloadStarted)
		{
			downloadStarted = true;
			string uri = "file://" + mainPath;
			DebugUtil.Log("downloading " + uri);
			
			www = WWW.LoadFromCacheOrDownload (uri, 0); 
			yield return www;
			// On error the view stays on this screen after logging.
			if (www.error != null) 
			{
				DebugUtil.Log("wwww error " + www.error); 
			}
			else
				Application.LoadLevel(nextScene);
		}
	}
	
	void Update()
	{
		if(www != null)
		_txt.text = LM.getText("com@initing:", ((int)(www.progress*100))+ "%");
	}
	
}
