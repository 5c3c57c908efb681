/*
 * Centers the world map on a requested tile when the battle scene starts or restarts. If an army
 * index was handed over, it then polls for that army's object and simulates a tap on it. Callers
 * set the static pos and armyIndex before loading the scene or calling restart, and Start consumes
 * and clears them.
 */
using UnityEngine;
using System.Collections;
using data;

public class MoveToTile : MonoBehaviour
{
	
	static MoveToTile( )
	{
	}
	
	public static Position pos;
	public static string armyIndex;
	
	private string _armyIndex;
	private Coroutine _cor;
	private float _startTime;
	
	void Start ()
	{
		if(pos != null)
		{
			GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<CenterATile>().center(pos);
		}
		else if(LoginService.Instance.loginInfo != null)
		{
			GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<CenterATile>().center(LoginService.Instance.userTile);
		}
		// Any search from an earlier call is stopped before a new one may begin.
		if(_cor != null)
		{
			StopCoroutine(_cor);
		}
		
		if(!string.IsNullOrEmpty(armyIndex))
		{
			_armyIndex = armyIndex;
			_startTime = Time.time;
			if(pos != null)
			{
				GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<CenterATile>().center(pos);
			}
			_cor = StartCoroutine(tryToFindArmy());
		}
		
		pos = null;
		armyIndex = null;
	}
	
	public void restart()
	{
		Start();
	}
	
	void Update()
	{
		// A mouse press cancels a search that is still running.
		if(Input.GetMouseButtonDown(0) && _cor != null)
		{
			StopCoroutine(_cor);
		}
	}
	
	/// <summary>
	/// Waits 0.1 s, then checks every 0.03 s until 3 s after Start; the first army found is clicked
	/// once and the search ends.
	/// </summary>
	IEnumerator tryToFindArmy()
	{
		yield return new WaitForSeconds(0.1f);
		
		while(true)
		{
			yield return new WaitForSeconds(0.03f);
			
			if(Time.time - _startTime >= 3)
			{
				break;
			}
			
			GameObject army = GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<RefreshArmyObjectManager>().getArmyObjectByDex(_armyIndex);
			if(army != null)
			{
				army.GetComponent<BattleObjectArmy>().onTouchClick();
				break;
			}
		}
	}
}
