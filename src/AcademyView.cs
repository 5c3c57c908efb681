/*
 * Academy building screen that lists the tech kinds to show and, while a research progress exists,
 * a panel with a slider, remaining time and accelerate and cancel buttons. Progress events only
 * set a dirty flag, which Update turns into a refreshView. refreshView restarts a once-per-second
 * coroutine that drives the panel until the research entry disappears. Base-level updates rebuild
 * the list, and both listeners are removed on destroy.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using data;
using DG.Tweening;
using System;

public class AcademyView : MonoBehaviour {
	/// <summary>
	/// Dirty flag set by Start and progress events and cleared by refreshView, so several events in
	/// one frame cause a single refresh.
	/// </summary>
	private bool _invalidate = false;
	public BuildingVO data;
	private TecVO _tecVO;
	private Coroutine _cor;
	private Slider _slider;
	private Text _txt;
	/// <summary>
	/// These two let tick rewrite the accelerate label only on its first pass or when the help-sent
	/// state changes.
	/// </summary>
	private bool _isFirstUpdate = true;
	private bool _isSentHelp = false;

	public static AcademyView create() {
		GameObject prefab = Resources.Load<GameObject> ("ui/building/academy/AcademyView");
		GameObject go = (GameObject)Instantiate (prefab);
		return go.GetComponent<AcademyView> ();
	}

	void Start() {
		_slider = transform.Find("mask/list/progress/hor/Slider").GetComponent<Slider>();
		_txt = transform.Find("mask/list/progress/timeTxt").GetComponent<Text>();
		this.GetTText("ViewTopUI/nameTxt").text = data.advancedVO.name;

		ProgressService.instance.addEventListener (ProgressService.ON_PROGRESS_UPDATE, onUpdate);
		_invalidate = true;

		BuildingService.instance.addEventListener(BuildingService.ON_BASE_LEVEL_UPDATE, onLevelUpdate);
		initList();
	}

	private void onLevelUpdate(TEvent e) {
		initList();
	}

	private void initList() {
		List<TecKindVO> list = new List<TecKindVO>();

		foreach(int kind in TecKindProxy.instance.dic.Keys)
		{
			TecKindVO vo = TecKindProxy.instance.dic[kind];
			if(vo.needShow) {
				list.Add(vo);
			}
		}

		// Scores each side: 100 if unlocked, 10 for the lower unlock level, 1 for the lower kind;
		// the higher score sorts first. Example: an unlocked kind 5 at level 10 scores 100 against
		// a locked kind 2 at level 3 scoring 11, so the unlocked one leads. Between two unlocked
		// kinds, level decides before kind.
		list.Sort(delegate(TecKindVO p1, TecKindVO p2) 
		{
			int res1 = 0;
			int res2 = 0;
			if(p1.kind < p2.kind) {
				res1++;
			}
			if(p1.kind > p2.kind) {
				res2++;
			}

			if(p1.isUnlocked) {
				res1 += 100;
			}
			if(p2.isUnlocked) {
				res2 += 100;
			}

			if(p1.unlockLevel < p2.unlockLevel) {
				res1 += 10;
			}
			if(p1.unlockLevel > p2.unlockLevel) {
				res2 += 10;
			}
			if(res1 > res2) {
				return -1;
			}
			if(res1 < res2) {
				return 1;
			}
			return 0;
		});
	
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list);
	}

	void OnDestroy() {
		if(ProgressService.hasInstance()) {
			ProgressService.instance.removeEventListener (ProgressService.ON_PROGRESS_UPDATE, onUpdate);
		}

		if(BuildingService.hasInstance()) {
			BuildingService.instance.removeEventListener (BuildingService.ON_BASE_LEVEL_UPDATE, onLevelUpdate);
		}
	}

	void Update() {
		
		if(_invalidate) {
			refreshView();
		}
	}

	private void onUpdate(TEvent e) {
		_invalidate = true;
	}

	/// <summary>
	/// Hands the research progress entry, null if none, to the accelerate command, then adds a
	/// DisableButton component to the accelerate button.
	/// </summary>
	public void acc() {

		ProgressInfo info = ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.ReseacheProgress);
		new HandleBuildOrTecAccCommand().excute(info);
		transform.Find("mask/list/progress/hor/accBtn").gameObject.AddComponent<DisableButton>();
	}

	public void moreInfo() {
		CommonInfoView.Create(data);
		return;
	}

	public void cancel() {
		Alert.Show(LM.getText("com@sureToCancel"), confirmCancel, null, null);
	}

	/// <summary>
	/// Runs after the alert is confirmed. It does nothing if research has already ended; otherwise
	/// it sends the stop request and shows loading on the cancel button, keyed by the request's
	/// sequence id.
	/// </summary>
	private void confirmCancel(object param) {
		ProgressInfo info = ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.ReseacheProgress);
		if(info == null) {
			return;
		}
		uint suquid = AcademyService.instance.reqCancelResearch(info.progress_inst);
		ButtonLoading.show(suquid, transform.Find("mask/list/progress/hor/cancelBtn"));
	}

	/// <summary>
	/// Stops any running tick before starting a new one so only one coroutine drives the panel.
	/// With no research it also hides the panel.
	/// </summary>
	private void refreshView() {

		_invalidate = false;
		transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = data;

		ProgressInfo info = ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.ReseacheProgress);
		if(info != null) {
			transform.Find("mask/list/progress").GetComponent<SwitchVisible>().setVisible(true);
			// The progress param holds the tech id as text, parsed here for both the name and the
			// TecVO.
			transform.Find("mask/list/progress/Text").GetComponent<Text>().text = TecConfProxy.instance.getTecAdvancedVOByID(int.Parse(info.param)).name;
			_tecVO = new TecVO(TecConfProxy.instance.getTecAdvancedVOByID(int.Parse(info.param)));
			if(_cor != null) {
				StopCoroutine(_cor);
			}
			_cor = StartCoroutine(tick());
		} else {
			if(_cor != null) {
				StopCoroutine(_cor);
			}
			transform.Find("mask/list/progress").GetComponent<SwitchVisible>().setVisible(false);
		}
	}

	/// <summary>
	/// Once a second, refreshes the slider and time text from the research entry and exits when the
	/// entry is gone. The label reads needHelp while a tech is known and help is unsent, otherwise
	/// acc.
	/// </summary>
	IEnumerator tick() {
		while(true) {
			ProgressInfo info = ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.ReseacheProgress);
			if(info == null) {
				break;
			}
			_slider.value = ProgressUpdateManager.getProgress(info);
			_txt.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(info));
			bool sentHelp = false;
			if(_tecVO != null) {
				sentHelp = _tecVO.haveSendHelp;
			}
			if(_isFirstUpdate || sentHelp != _isSentHelp) {
				if(_tecVO != null && _tecVO.haveSendHelp == false) {
					LM.setText(transform.Find("mask/list/progress/hor/accBtn/Text").GetComponent<Text>(), "com@needHelp");
				} else {
					LM.setText(transform.Find("mask/list/progress/hor/accBtn/Text").GetComponent<Text>(), "com@acc");
				}
			}
			_isSentHelp = sentHelp;
			_isFirstUpdate = false;
			yield return new WaitForSeconds(1);
		}
	}
}
