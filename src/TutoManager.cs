/*
 * Runs a tutorial sequence step by step. beginTuto stores the start index, enables the tutorial
 * camera and creates one ClickMask, then attaches the ATuto subclass named Tuto plus the index.
 * Update polls that step's isComplete each frame; when it returns true, the manager calls
 * onComplete, records a finished last step and moves to the next index. When no class exists for
 * an index, the manager destroys itself and spawns a camera reset object. OnDestroy removes the
 * mask and disables the tutorial camera.
 */
using UnityEngine;
using System;

[Serializable]
public class TutoVO
{
	public int id=1;
	public string desc=string.Empty;
	public int viewPos;
	public bool needClickInfoView;
	public bool needInfoView;
	public bool needHighLightSomething=true;
	public int type;
	public bool isLastStep;
	public bool isFirstStep;
	public bool needZoomInCam=true;

	/// <summary>
	/// firstStep and lastStep search the whole config list for the entry of this type flagged first
	/// or last, and return its id, or 0 if none is flagged.
	/// </summary>
	public int firstStep{
		get{
			TutoVO vo=TutoConfigProxy.instance.tutoList.Find((TutoVO p)=>{
				return p.type==type && p.isFirstStep;
			});
			if(vo!=null){
				return vo.id;
			}
			return 0;
		}
	}

	public int lastStep{
		get{
			TutoVO vo=TutoConfigProxy.instance.tutoList.Find((TutoVO p)=>{
				return p.type==type && p.isLastStep;
			});
			if(vo!=null){
				return vo.id;
			}
			return 0;
		}
	}
}
public class TutoManager:MonoBehaviour
{
	private static bool _isAllComplteted=false;

	private int _index=0;
	private ATuto _tuto;
	void Awake(){
		// currentTutoID reads this static, so it reports the most recently awakened manager, and 0
		// once that manager is destroyed.
		_instance=this;
	}

	void Start(){
		if (Application.loadedLevelName == "BuildingScene")
		{
			DelayCall.call(delegate(object p) {
				TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.Reset();
			}, 1.2f);
		}
	}

	private static TutoManager _instance;
	public static int currentTutoID{
		get
		{ 
			if(_instance == null)
			{
				return 0;
			}
			return _instance.tutoID;
		}

	}
	public int tutoID{ get{return _index;} }

	public void beginTuto(int dex){
		_index=dex;

		if(TutoCamera.hasInstnace()){
			TutoCamera.Instance.camera.enabled=true;
		}

		if (GameObject.Find ("ClickMask") == null) {
			GameObject clickMask=Instantiate(gameObject.GetComponent<ClickMasklPrefab>().prefab) as GameObject;
			clickMask.name = "ClickMask";
		}


		startTuto();
	}

	private void startTuto(){
		// Removes the previous step component before adding the next one, so this manager holds
		// one ATuto at a time.
		if(_tuto !=null){
			DestroyObject(_tuto);
			_tuto=null;
		}

		_tuto=getTutoByIndex(_index);

		if (_tuto != null) {
			_tuto.index = _index;
		} else {
			DestroyObject (this);
			DebugUtil.Log("All Tutos complete "+_index);
			_isAllComplteted=true;
			new GameObject("ZoomCamToNormal").AddComponent<ZoomCamToNormal>();
		}
	}
	void Update(){
		if(_tuto !=null ){
			if(_tuto.isComplete()){
				_tuto.onComplete();
				onTutoComplete();
				_index+=1;
				startTuto();
			}
		}
	}

	private void onTutoComplete()
	{
		TutoVO vo = TutoConfigProxy.instance.getTutoVOByID(_index);
		if(vo.isLastStep && LoginService.Instance.loginInfo.home_user_data.base_info.step_list.IndexOf(_index)== -1)
		{
			LoginService.Instance.loginInfo.home_user_data.base_info.step_list.Add(_index);
		}

	}

	private ATuto getTutoByIndex(int dex){
		// Looks the class up by name; for example, index 12 loads Tuto12, and the first index with
		// no such class ends the sequence.
		Type tutoType=Type.GetType("Tuto"+dex);
		if(tutoType==null){
			return null;
		}
		return gameObject.AddComponent(tutoType) as ATuto;
	}

	void OnDestroy(){
		if (GameObject.Find ("ClickMask") != null) {
			DestroyObject(GameObject.Find ("ClickMask"));
		}
		if (TutoCamera.hasInstnace ()) {
			TutoCamera.Instance.camera.enabled=false;
		}
		_instance=null;
	}
}
