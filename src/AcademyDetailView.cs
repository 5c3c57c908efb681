/*
 * Shows the detail panel for one research item (name, icon, level, times, requirements and
 * rewards) and lets the player start a normal or paid instant research, speed it up or cancel it.
 * Assigning data, a service event or a change in resource fulfilment only sets a dirty flag.
 * Update then rebuilds the whole panel in refreshView. While this item is being researched, one
 * coroutine refreshes the slider and remaining time every second. Another coroutine polls the
 * resource requirement rows every second. A finished item, or a response to a research request,
 * destroys the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using data;

public class AcademyDetailView : MonoBehaviour {

	/// <summary>
	/// The research item shown; its advancedVO supplies every displayed value and the id used to
	/// match progress entries.
	/// </summary>
	private TecVO _data;

	/// <summary>
	/// Dirty flag, cleared at the start of refreshView, so any number of flags raised before the
	/// next Update cause a single rebuild.
	/// </summary>
	private bool _invalidate;

	/// <summary>
	/// Handle of the resource polling coroutine; refreshView stops the previous one before starting
	/// another, so at most one runs.
	/// </summary>
	private Coroutine _sourceUpdateCor;

	/// <summary>
	/// Handle of the progress tick coroutine; stopped on every refresh and restarted only while
	/// this item is being researched.
	/// </summary>
	private Coroutine _cor;

	private Slider _slider;

	private Text _txt;

	/// <summary>
	/// Holds one entry for each nonzero resource requirement built by the last refresh;
	/// checkSourceUpate compares these entries.
	/// </summary>
	private System.Collections.Generic.List<FillSourceData> sourceVOArr = new System.Collections.Generic.List<FillSourceData>();

	/// <summary>
	/// Callers assign data on the returned component to fill it in.
	/// </summary>
	public static AcademyDetailView create() {
		GameObject prefab = Resources.Load<GameObject>("ui/building/academy/AcademyDetailView");
		GameObject o = Instantiate(prefab) as GameObject;
		return o.GetComponent<AcademyDetailView>();
	}

	void onEnable() {
		_invalidate = true;
	}

	void Start() {
		// Research progress, source and building updates all end in marking the view dirty;
		// OnDestroy removes these listeners.
		ProgressService.instance.addEventListener("ON_PROGRESS_UPDATE", onProgressUpdate);
		LoginService.Instance.addEventListener("ON_SOURCE_UPDATE", onConditionUpdate);
		BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onConditionUpdate);
		// buildBtn1 is the paid instant research, buildBtn2 the normal research.
		transform.Find("topPanel/buildBtn1").GetComponent<Button>().onClick.AddListener(()=>{
			instantBuild();
		});
		transform.Find("topPanel/buildBtn2").GetComponent<Button>().onClick.AddListener(()=>{
			build();
		});
		_slider = transform.Find("topPanel/progress/hor/Slider").GetComponent<Slider>();
		_txt = transform.Find("topPanel/progress/timeTxt").GetComponent<Text>();
		transform.Find("topPanel/progress/hor/accBtn").GetComponent<Button>().onClick.AddListener(()=>{
			acc();
		});
		transform.Find("topPanel/progress/hor/cancelBtn").GetComponent<Button>().onClick.AddListener(()=>{
			cancel();
		});
	}

	void OnDestroy() {
		// Each removal first checks that its service still has an instance.
		if (ProgressService.hasInstance()) {
			ProgressService.instance.removeEventListener("ON_PROGRESS_UPDATE", onProgressUpdate);	
		}
		if (LoginService.hasInstance) {
			LoginService.Instance.removeEventListener("ON_SOURCE_UPDATE", onConditionUpdate);	
		}
		if (BuildingService.hasInstance()) {
			BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onConditionUpdate);	
		}
	}

	private void onProgressUpdate(TEvent e) {
		ProgressInfo info = e.data as ProgressInfo;
		// Only research progress events matter; other progress types are ignored.
		if (info != null && info.type == ProgressType.ReseacheProgress) {
			onConditionUpdate(null);
		}
	}

	private void onConditionUpdate(TEvent e) {
		_invalidate = true;
	}

	public TecVO data {
		get { return _data; }
		set {
			// Only flags the view; the rebuild happens on the next Update, so several assignments
			// in one frame cost one refresh.
			_data = value;
			_invalidate = true;;
		}
	}

	void Update() {
		if (_invalidate) {
			refreshView();
		}
	}

	void refreshView() {
		_invalidate = false;
		LM.setText(transform.Find("ViewTopUI/nameTxt").GetComponent<Text>(), data.advancedVO.name);
		transform.Find("topPanel/icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(_data.advancedVO.icon);
		Text lvTxt = transform.Find("topPanel/lvTxt").GetComponent<Text>();
		LM.setText(lvTxt, "com@buildLv", data.advancedVO.level);
		transform.Find("topPanel/orgTimeTxt").GetComponent<Text>().text = DateUtil.getTimeStr(data.advancedVO.costTime);
		transform.Find("topPanel/realTimeTxt").GetComponent<Text>().text = DateUtil.getTimeStr(data.advancedVO.realCostTime);
		transform.Find("mask/content/descTxt/buildingDescTxt").GetComponent<Text>().text = data.advancedVO.desc;
		// Instant research needs only prerequisite buildings and techs, because resources are paid
		// for; normal research needs every condition, fillAll.
		transform.Find("topPanel/buildBtn1").GetComponent<Button>().interactable = data.fillPreBuild && data.fillPreTec;
		transform.Find("topPanel/buildBtn2").GetComponent<Button>().interactable = data.fillAll;
		// A finished item closes the panel through the same path as an instant-research response,
		// so nothing below runs.
		if (data.finished) {
			onInstanceResearchResponse();
			return;
		}
		// Any running research, not only this item's, disables normal research.
		ProgressInfo progressInfo = ProgressService.instance.getProgressList().Find((p)=>{
			return p.type == ProgressType.ReseacheProgress;
		});
		if (progressInfo != null) {
			transform.Find("topPanel/buildBtn2").GetComponent<Button>().interactable = false;
		}
		int needCost = data.advancedVO.noSourceCost;
		transform.Find("topPanel/buildBtn1/costTxt").GetComponent<Text>().text = string.Format("{0:N0}", needCost);
		// Cost is checked against the balance of source 6; a cost of 1,200 with a balance of 1,000
		// disables buildBtn1.
		if ((ulong)needCost > LoginService.Instance.getSourceNum(6)) {
			transform.Find("topPanel/buildBtn1").GetComponent<Button>().interactable = false;
		}
		transform.Find("mask/content/descTxt/buildingDescTxt").GetComponent<Text>().text = data.advancedVO.desc;
		LM.setText(transform.Find("topPanel/buildBtn1/Text").GetComponent<Text>(), "com@instantResearch");
		LM.setText(transform.Find("topPanel/buildBtn2/Text").GetComponent<Text>(), "com@research");

		// Must stay after the earlier checks: at max level both buttons are disabled whatever they
		// set.
		if (data.isMaxLevel) {
			transform.Find("topPanel/buildBtn1").GetComponent<Button>().interactable = false;
			transform.Find("topPanel/buildBtn2").GetComponent<Button>().interactable = false;
		}
		// True only when this exact item is in progress; then the time texts and buttons hide and
		// the progress bar shows.
		bool inPerBuild = ProgressService.instance.getProgressList().Find((p)=>{
			return p.type == ProgressType.ReseacheProgress && p.param == data.advancedVO.id.ToString();
		}) != null;
		transform.Find("topPanel/orgTimeTxt").gameObject.SetActive(!inPerBuild);
		transform.Find("topPanel/realTimeTxt").gameObject.SetActive(!inPerBuild);
		transform.Find("topPanel/orgTimeLabel").gameObject.SetActive(!inPerBuild);
		transform.Find("topPanel/realTimeLabel").gameObject.SetActive(!inPerBuild);
		transform.Find("topPanel/buildBtn1").gameObject.SetActive(!inPerBuild);
		transform.Find("topPanel/buildBtn2").gameObject.SetActive(!inPerBuild);
		transform.Find("topPanel/progress").gameObject.SetActive(inPerBuild);
		if (_cor != null) {
			StopCoroutine(_cor);
		}
		if (inPerBuild) {
			_cor = StartCoroutine(tick());
		}
		SimpleVList taskList = transform.Find("mask/content/requireList").GetComponent<SimpleVList>();
		System.Collections.Generic.List<object> _list = new System.Collections.Generic.List<object>();
		sourceVOArr = new System.Collections.Generic.List<FillSourceData>();
		// needSource index i maps to source ID i+1; for needSource [0, 500] one row is added, with
		// source 2 and amount 500. Zero entries get no row and are not polled.
		for(int i=0; i<data.advancedVO.needSource.Count;i++) {
			BuildingRequirementVO requireVO = new BuildingRequirementVO();
			requireVO.forTec = true;
			requireVO.needSourceID = i+1;
			requireVO.needSourceNum = data.advancedVO.needSource[i];
			if(data.advancedVO.needSource[i] != 0)
			{
				_list.Add(requireVO);
				sourceVOArr.Add(new FillSourceData(requireVO));
			}
		}
		for(int i=0; i<data.advancedVO.preBuild.Count;i++) {
			BuildingRequirementVO requireVO = new BuildingRequirementVO();
			requireVO.forTec = true;
			requireVO.needBuildingID = data.advancedVO.preBuild[i];
			_list.Add(requireVO);
		}
		for(int i=0; i<data.advancedVO.preTech.Count;i++) {
			BuildingRequirementVO requireVO = new BuildingRequirementVO();
			requireVO.forTec = true;
			requireVO.needTechID = data.advancedVO.preTech[i];
			_list.Add(requireVO);
		}
		// When a research is running, an extra row carries its progress info.
		if (progressInfo != null) {
			BuildingRequirementVO requireVO = new BuildingRequirementVO();
			requireVO.forTec = true;
			requireVO.progressInfo = progressInfo;
			_list.Add(requireVO);
		}
		taskList.dataProvider = _list;
		SimpleVList rewardList = transform.Find("mask/content/rewardList").GetComponent<SimpleVList>();
		rewardList.dataProvider = DataProviderUtil.getDataProvier(TecRewardDescConfProxy.instance.getTecRewardVOByBuildID(data.advancedVO.id));
		if (_sourceUpdateCor != null) {
			StopCoroutine(_sourceUpdateCor);
		}
		// Restarted on every refresh so that it polls the freshly rebuilt sourceVOArr.
		_sourceUpdateCor = StartCoroutine(checkSourceUpate());
	}

	/// <summary>
	/// Every second, any row whose fillSource differs from its requirement's fillRequirement flags
	/// a full refresh, which rebuilds sourceVOArr.
	/// </summary>
	IEnumerator checkSourceUpate() {
		while (true) {
			int len = sourceVOArr.Count;
			for (int i = 0; i < len; i++) {
				if (sourceVOArr[i].fillSource != sourceVOArr[i].requireVO.fillRequirement) {
					_invalidate = true;
				}
			}
			yield return new WaitForSeconds(1.0f);
		}
	}

	public void build() {
		// Normal research is requested with an extra cost of 0; ButtonLoading binds the returned
		// request index to buildBtn2 and onResearchResponse.
		uint index = AcademyService.instance.reqResearch(_data.advancedVO.id, _data.advancedVO.realCostTime, 0);
		ButtonLoading.show(index, transform.Find("topPanel/buildBtn2").GetComponent<Button>(), onResearchResponse);
		// buildBtn1 is disabled so both kinds of research cannot be requested together.
		transform.Find("topPanel/buildBtn1").GetComponent<Button>().interactable =  false;
	}

	public void instantBuild() {
		// Returns before any request when the cash check for noSourceCost fails.
		if (!HandleOpenShopCommand.CheckCashAndGoShop(data.advancedVO.noSourceCost, null))
		{
			return;
		}
		// The same request as build, but with noSourceCost as the paid amount.
		uint index = AcademyService.instance.reqResearch(_data.advancedVO.id, _data.advancedVO.realCostTime, data.advancedVO.noSourceCost);
		ButtonLoading.show(index, transform.Find("topPanel/buildBtn1").GetComponent<Button>(), onInstanceResearchResponse);
		transform.Find("topPanel/buildBtn2").GetComponent<Button>().interactable =  false;
	}

	/// <summary>
	/// Marks this panel's PreView as going back when it has a previous view, then closes the panel.
	/// </summary>
	private void onInstanceResearchResponse() {
		if (GetComponent<PreView>().preView != null) {
			GetComponent<PreView>().isBack = true;
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Unlike the instant response, this sets isBack to false on the previous view's own PreView
	/// before closing.
	/// </summary>
	private void onResearchResponse() {
		if (GetComponent<PreView>().preView != null) {
			GetComponent<PreView>().preView.GetComponent<PreView>().isBack = false;
		}
		Destroy(gameObject);
	}

	public void acc() {
		// Speeds up the first research progress entry found, which is not necessarily this item's.
		ProgressInfo progressInfo = ProgressService.instance.getProgressList().Find((p)=>{
			return p.type == ProgressType.ReseacheProgress;
		});
		new HandleBuildOrTecAccCommand().excute(progressInfo);
		// DisableButton is added to accBtn after the speed-up command runs.
		transform.Find("topPanel/progress/hor/accBtn").gameObject.AddComponent<DisableButton>();
	}

	public void cancel() {
		// confirmCancel is passed as the callback of the confirmation dialog.
		Alert.Show(LM.getText("com@sureToCancel"), confirmCancel, null, null, string.Empty, string.Empty);
	}

	private void confirmCancel(object param) {
		// Cancels the first research progress found; does nothing when none exists.
		ProgressInfo progressInfo = ProgressService.instance.getProgressList().Find((p)=>{
			return p.type == ProgressType.ReseacheProgress;
		});
		if (progressInfo != null) {
			uint index = AcademyService.instance.reqCancelResearch(progressInfo.progress_inst);
			ButtonLoading.show(index, transform.Find("topPanel/progress/hor/cancelBtn").GetComponent<Button>(), null);
		}
	}

	/// <summary>
	/// Ends by itself once this item's progress entry disappears from the list.
	/// </summary>
	IEnumerator tick() {
		while(true) {
			ProgressInfo info = ProgressService.instance.getProgressList().Find((p)=>{
				return p.type == ProgressType.ReseacheProgress && p.param == data.advancedVO.id.ToString();
			});
			if (info == null) {
				break;
			}
			_slider.value = ProgressUpdateManager.getProgress(info);
			_txt.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(info));
			yield return new WaitForSeconds(1.0f);
		}
	}

	public void moreInfo() {
		TecUpgradeDetailView.create().data = data.advancedVO;
	}
}
