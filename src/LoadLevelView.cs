/*
 * Changes scenes by way of a loading scene. show() stores the target name in a static field and
 * loads "LoadLevelScene". The instance in that scene then loads the stored scene asynchronously
 * and logs once per second until the load is done.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelView : MonoBehaviour
{

	#region public
	public static string levelName = string.Empty;
	#endregion
	
	void Awake ()
	{
		// Without a LoginService instance, this loads "InitScene" instead.
		if( !LoginService.hasInstance )
		{
			UnityEngine.Application.LoadLevel ("InitScene");
		}
	}

	public static void show (string n)
	{
		levelName = n;
		UnityEngine.Application.LoadLevel ("LoadLevelScene");
	}
	
	void Start ()
	{
		startLoad ();
	}
	
	void startLoad ()
	{
		StartCoroutine (load ());
	}
	
	IEnumerator load ()
	{
		AsyncOperation async = UnityEngine.Application.LoadLevelAsync (levelName);
	
		while (true)
		{		
			if (async != null && async.isDone)
			{
				DebugUtil.Log ("Loading Scene complete  " + levelName);
				break;
			}
			
			DebugUtil.Log ("Loading Scene   " + levelName);
	
			yield return new WaitForSeconds (1);
		}
	}
}
