/*
 * Loads game configuration over several frames and reports progress. init stores a progress
 * callback and a completion callback and restarts the coroutine. The coroutine reaches one config
 * proxy instance per frame, starts three proxies loading on other threads and waits on their
 * isDone flags, then loads quests the same way. Progress goes out as current/total with total 10,
 * from 0.1 up to 1.0, and the completion callback runs one frame after the last step.
 */
using UnityEngine;
using System.Collections;
using System;

public class InitConfig : MonoBehaviour
{
	private Action _completeCallBack;
	private Action<float> _updateCallBack;
	private Coroutine _cor;

	public InitConfig ()
	{
	}

	public void init (Action completeCall, Action<float> updateCall)
	{
		this._completeCallBack = completeCall;
		this._updateCallBack = updateCall;
		// Calling init again stops a running load and starts over from the beginning.
		if (this._cor != null)
			StopCoroutine (this._cor);
		this._cor = StartCoroutine (initConfFuc ());

		// StartCoroutine runs the coroutine up to its first yield at once, so the two monster
		// proxies are reached before this product config check.
		if (!ProductConfProxy.HasInstance)
			ProductConfProxy.GetInstance.Initialize ();
	}

	/// <summary>
	/// Drops only the completion callback; the update callback stays until OnDestroy.
	/// </summary>
	public void close ()
	{
		this._completeCallBack = null;
		if (this._cor != null)
			StopCoroutine (this._cor);
	}

	IEnumerator initConfFuc ()
	{
		float totalBeginTime = Time.realtimeSinceStartup;
		float total = 10;
		float current = 0;
		// These two are reached before the first yield and add no progress step.
		MonsterProxy t1 = MonsterProxy.instance;
		CityMonsterProxy t2 = CityMonsterProxy.instance;
		yield return null;
		
		float startTime = Time.realtimeSinceStartup;
		ParamConfProxy t3 = ParamConfProxy.instance;

		if (_updateCallBack != null)
			_updateCallBack (++current / total);

		yield return null;
		startTime = Time.realtimeSinceStartup;
		BuildConfProxy t4 = BuildConfProxy.instance;

		if (_updateCallBack != null)
			_updateCallBack (++current / total);
		
		yield return null;
		
		startTime = Time.realtimeSinceStartup;
		BuildRewardDescConfProxy t5 = BuildRewardDescConfProxy.instance;

		if (_updateCallBack != null)
			_updateCallBack (++current / total);
		
		yield return null;

		startTime = Time.realtimeSinceStartup;
		BuildingDescProxy t6 = BuildingDescProxy.instance;

		if (_updateCallBack != null)
			_updateCallBack (++current / total);
		
		yield return null;

		startTime = Time.realtimeSinceStartup;

		BattleUnitProxy t7 = BattleUnitProxy.instance;

		if (_updateCallBack != null)
			_updateCallBack (++current / total);
		
		yield return null;

		// All three loads run side by side; the waits below check them in this order and add one
		// step as each is found done.
		ItemConfProxy.GetInstance.setSourceInNewThread ();
		TecConfProxy.instance.setSourceInNewThread ();
		TecRewardDescConfProxy.instance.setSourceInNewThread ();

		startTime = Time.realtimeSinceStartup;
		BluePrintConfProxy t8 = BluePrintConfProxy.GetInstance;

		if (_updateCallBack != null)
			_updateCallBack (++current / total);
		
		yield return null;

		if (GameConfig.isDebugingBuild) {
			DebugUtil.LogWarning ("total cost time - " + (Time.realtimeSinceStartup - totalBeginTime));
		}

		while (!ItemConfProxy.GetInstance.isDone)
			yield return null;


		if (_updateCallBack != null)
			_updateCallBack (++current / total);

		while (!TecConfProxy.instance.isDone)
			yield return null;

		if (_updateCallBack != null)
			_updateCallBack (++current / total);

		while (!TecRewardDescConfProxy.instance.isDone)
			yield return null;
		
		if (_updateCallBack != null)
			_updateCallBack (++current / total);

		// Quest loading starts only after the three loads above have finished.
		BaseQuestConfProxy.GetInstance.SetSourceInNewThread ();
		
		while (!BaseQuestConfProxy.GetInstance.isDone) {
			yield return null;
		}
		
		if (_updateCallBack != null)
			_updateCallBack (++current / total);
		
		if (GameConfig.isDebugingBuild) {
			DebugUtil.LogWarning ("complete cost time - " + (Time.realtimeSinceStartup - totalBeginTime));
		}
		
		yield return null;
		
		if (this._completeCallBack != null) {
			this._completeCallBack ();
		}
	}

	void OnDestroy ()
	{
		this._updateCallBack = null;
		this._completeCallBack = null;
	}
}
