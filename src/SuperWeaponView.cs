/*
 * Runs the super weapon screen: a panel for the weapon under construction, whose progress bar
 * refreshes every second, and a list of weapons in use. ON_SW_UPDATE events set a dirty flag, and
 * Update redraws once. Each redraw restarts the tick coroutine, which reads the cached _swvo, and
 * the accelerate and cancel actions use that cached entry's progress.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using System.Collections.Generic;
using data;
using DG.Tweening;
public class SuperWeaponView : MonoBehaviour
{

	public static SuperWeaponView create()
	{
		// Loads the prefab from Resources and returns the SuperWeaponView on the new instance; the
		// caller sets data afterwards.
		GameObject tPrefab = Resources.Load<GameObject>("ui/superweapon/SuperWeaponView") as GameObject;
		GameObject go = GameObject.Instantiate(tPrefab) as GameObject;
		return go.GetComponent<SuperWeaponView>();
	}
	
	
	

	
	BuildingVO _data;
	public BuildingVO data
	{
		get{return _data;}
		set
		{
			_data = value;
			// Passes the same building data on to the BuildingHeadView child.
			transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = this.data;
		}
	}
	
	Slider _slider;
	Text _timeTxt;
	void Start () 
	{
		_slider = transform.Find("mask1/list/pPanel/TProgressBar").GetComponent<Slider>();
		_timeTxt = transform.Find("mask1/list/pPanel/timeTxt").GetComponent<Text>();
		
		SWService.instance.addEventListener("ON_SW_UPDATE", onSWUpdate);
		_invalidate = true;
	}
	void OnDestroy()
	{
		SWService.instance.removeEventListener("ON_SW_UPDATE", onSWUpdate);
	}
	void onSWUpdate(TEvent e)
	{
		_invalidate = true;
	}
	
	bool _invalidate = false;
	void Update () 
	{
		if(_invalidate)
			refreshView();
	}


	Coroutine _cor;
	SWVO _swvo;
	void refreshView()
	{
		_invalidate = false;

		// Stops the previous tick so at most one coroutine updates the slider.
		if(_cor != null)
			StopCoroutine(_cor);
		bool isBuilding = false;
		if(SWService.instance.buildingWeapon != null)
		{
			_swvo = new SWVO(SWService.instance.buildingWeapon);
			// The panel is shown, made interactable and ticked only while progress info exists and
			// the weapon is not ready.
			if( _swvo.progressInfo != null && !_swvo.isReady)
			{
				isBuilding = true;
				_cor = StartCoroutine(tick());
				transform.Find("mask1/list/pPanel/icon").GetComponent<Image>().sprite = TResources.loadSprite(_swvo.advancedVO.icon,"png");
			}
		}
		transform.Find("mask1/list/pPanel").GetComponent<SwitchVisible>().setVisible(isBuilding);
		transform.Find("mask1/list/pPanel").GetComponent<CanvasGroup>().interactable = isBuilding;
		
		// usingWeapons are copied into a List<object> for the list view; the count also drives the
		// empty notice and the tab badge number.
		List<object> arr = new List<object>();
		SWService.instance.usingWeapons.ForEach(p=>{
			arr.Add(p);
		});
		transform.Find("mask2/list").GetComponent<SimpleVList>().dataProvider = arr;
		transform.Find("mask2/noRecord").gameObject.SetActive(arr.Count == 0);
		
		// _swvo keeps its last value when no weapon is building, so the name message then still
		// uses that earlier weapon.
		if(_swvo != null)
		{
			transform.Find("mask1/list/pPanel/nameTxt").GetComponent<SwitchNoticeBarScript>().SetMessage(_swvo.advancedVO.name,LM.getText("com@buildBuilding"));
		}
		
		// tab item2
		transform.Find("SimpleTab/Button_ItemType2/numTxt").gameObject.SetActive(arr.Count>0);
		transform.Find("SimpleTab/Button_ItemType2/numTxt/Text").GetComponent<Text>().text = arr.Count.ToString();
	}

	IEnumerator tick()
	{
		while(true)
		{
			if(_swvo != null)
			{
				ProgressInfo p =  _swvo.progressInfo;
				if(p != null)
				{
					_slider.value = ProgressUpdateManager.getProgress (p);
					_timeTxt.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime (p));
				}
			}
			// Updates once per second until refreshView stops it or the object is destroyed.
			yield return new WaitForSeconds(1f);
		}
	}
	
	public void acc()
	{
		SWVO vo = new SWVO(SWService.instance.buildingWeapon);
		if( vo == null)
			return;
		data.ProgressInfo p = _swvo.progressInfo;
		if(p == null)
			return;
		new HandleBuildOrTecAccCommand().excute(p);
		transform.Find("mask1/list/pPanel/accBtn").gameObject.AddComponent<DisableButton>();
	}
	
	public void cancel()
	{
		Alert.Show(LM.getText("com@sureToCancel"),confirmCancel);
	}
	void confirmCancel(object param)
	{
		if (_swvo != null) 
		{
			data.ProgressInfo p = _swvo.progressInfo;
			if( p != null)
			{
				// The serial number returned for the cancel request is passed to ButtonLoading
				// together with the cancel button.
				uint sn = SWService.instance.reqCancelBuild( p.progress_inst );
				ButtonLoading.show( sn, this.GetTButton("mask1/list/pPanel/cancelBtn"));
			}
		}
	}
	
	public void close()
	{
		Destroy(this.gameObject);
	}
}
