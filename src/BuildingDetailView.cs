/*
 * Shows the build or upgrade panel for one building: its level, times, description, requirement
 * and reward lists, and the normal and instant build buttons. Setting data, service events and a
 * once-per-second resource check all only raise the _invalidate flag, and Update then redraws the
 * whole panel once. Each redraw rebuilds the requirement rows, records in sourceVOArr which
 * resource rows are met, and restarts the checking coroutine against those recorded values. The
 * build buttons send a request and pass a callback that destroys the panel, while moreInfo opens a
 * type-specific info view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using data;

public class BuildingDetailView : MonoBehaviour
{
	private BuildingVO _data;
	private bool _invalidate = false;
	/// <summary>
	/// Handle of the resource-check coroutine, kept so each redraw can stop the previous loop
	/// before starting a new one.
	/// </summary>
	private Coroutine _cor;
	/// <summary>
	/// Resource requirement rows paired with whether each was met at the last redraw; the list is
	/// replaced on every redraw.
	/// </summary>
	private List<FillSourceData> sourceVOArr = new List<FillSourceData> ();

	public BuildingDetailView ()
	{

	}

	/// <summary>
	/// Loads the panel prefab from Resources, instantiates it and returns its BuildingDetailView;
	/// the panel is first drawn after data is assigned, because the setter raises the redraw flag.
	/// </summary>
	public static BuildingDetailView create ()
	{
		GameObject obj = Resources.Load<GameObject> ("ui/building/BuildingDetailView");
		GameObject go = Instantiate (obj) as GameObject;
		return go.GetComponent<BuildingDetailView> ();
	}

	void onEnable ()
	{
		_invalidate = true;
	}

	/// <summary>
	/// Subscribes to progress changes and to resource, pack and building changes; OnDestroy removes
	/// the same handlers from the same services.
	/// </summary>
	private void Start ()
	{
		//侦听升级建造过程中的状态
		ProgressService.instance.addEventListener ("ON_PROGRESS_UPDATE", onProgressUpdate);	
		//侦听升级建造需要的条件
		LoginService.Instance.addEventListener ("ON_SOURCE_UPDATE", onConditionUpdate);
		PackService.GetInstance.AddEventListener ("ON_USER_PACK_CHANGE", onConditionUpdate);
		BuildingService.instance.addEventListener ("ON_BUILD_UPDATE", onConditionUpdate);
	}

	private void OnDestroy ()
	{
		//侦听升级建造过程中的状态
		ProgressService.instance.removeEventListener ("ON_PROGRESS_UPDATE", onProgressUpdate);	
		//侦听升级建造需要的条件
		LoginService.Instance.removeEventListener ("ON_SOURCE_UPDATE", onConditionUpdate);
		PackService.GetInstance.RemoveEventListener ("ON_USER_PACK_CHANGE", onConditionUpdate);
		BuildingService.instance.removeEventListener ("ON_BUILD_UPDATE", onConditionUpdate);
	}

	/// <summary>
	/// Only build progress changes cause a redraw; other progress types are ignored, and a payload
	/// that is not a ProgressInfo fails the as-cast and is dropped.
	/// </summary>
	private void onProgressUpdate (TEvent e)
	{
		ProgressInfo info = e.data as ProgressInfo;
		if (info != null) {
			if (info.type == ProgressType.BuildProgress) {
				onConditionUpdate (null);
			}
		}
	}

	/// <summary>
	/// Only marks the panel dirty, so several events in one frame lead to a single redraw in
	/// Update.
	/// </summary>
	private void onConditionUpdate (TEvent e)
	{
		_invalidate = true;
	}

	public BuildingVO data {
		get { return _data; }
		set { 
			_data = value;
			_invalidate = true;
		}
	}

	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		}
	}

	/// <summary>
	/// Instant-build cash cost, truncated to int from noSourceCost; it is shown on buildBtn1 and
	/// checked before an instant request.
	/// </summary>
	private int realCost {
		get { return (int)this.data.advancedVO.noSourceCost; }
	}
	private void refreshView ()
	{
		// Cleared first, so an event that arrives during the redraw schedules another one.
		_invalidate = false;
		LM.setText (transform.Find ("ViewTopUI/nameTxt").GetComponent<Text> (), data.advancedVO.name);

		transform.Find ("topPanel/icon").GetComponent<Image> ().sprite = Resources.Load<Sprite> (_data.advancedVO.icon);
		Text lvTxt = transform.Find ("topPanel/lvTxt").GetComponent<Text> ();
		LM.setText (lvTxt, "com@buildLv", data.advancedVO.level);
		Slider slider = transform.Find ("topPanel/Slider").GetComponent<Slider> ();
		// Fill fraction of the level bar; for example, level 3 with maxLevel 10 gives 0.3.
		slider.value = (float)data.advancedVO.level / (float)data.advancedVO.maxLevel;
		transform.Find ("topPanel/orgTimeTxt").GetComponent<Text> ().text = DateUtil.getTimeStr ((int)(data.advancedVO.costTime));
		transform.Find ("topPanel/realTimeTxt").GetComponent<Text> ().text = DateUtil.getTimeStr ((int)(data.advancedVO.realCostTime));
		transform.Find ("mask/content/descTxt/buildingDescTxt").GetComponent<Text> ().text = BuildingDescProxy.instance.getBuildingDescVOByID (this.data.advancedVO.id).builddesc;

		// The instant button needs only the prerequisite buildings and technologies, while the
		// normal button needs fillAll.
		transform.Find ("topPanel/buildBtn1").GetComponent<Button> ().interactable = data.advancedVO.fillPreBuild && data.advancedVO.fillPreTec;
		transform.Find ("topPanel/buildBtn2").GetComponent<Button> ().interactable = data.advancedVO.fillAll;
		// Any running build progress disables the normal button, and the same progress is listed
		// as the last requirement row.
		var pInfo = ProgressService.instance.getProgressList ().Find (p => {
			return p.type == ProgressType.BuildProgress;
		});
		if (pInfo != null) {
			transform.Find ("topPanel/buildBtn2").GetComponent<Button> ().interactable = false;
		}

		// N0 adds group separators; for example, 12500 shows as 12,500 under a culture that uses
		// commas.
		transform.Find ("topPanel/buildBtn1/costTxt").GetComponent<Text> ().text = string.Format ("{0:N0}", realCost);
		LM.setText (transform.Find ("mask/content/descTxt/buildingDescTxt").GetComponent<Text> (), BuildingDescProxy.instance.getBuildingDescVOByID (this.data.advancedVO.id).funcdesc);
		// Level 1 is treated as constructing a new building and higher levels as an upgrade; build
		// and instantBuild use the same test.
		if (data.advancedVO.level == 1) {
			LM.setText (transform.Find ("topPanel/buildBtn1/Text").GetComponent<Text> (), "com@instantBuild");
			LM.setText (transform.Find ("topPanel/buildBtn2/Text").GetComponent<Text> (), "com@build");
		} else {
			LM.setText (transform.Find ("topPanel/buildBtn1/Text").GetComponent<Text> (), "com@instantUpgrade");
			LM.setText (transform.Find ("topPanel/buildBtn2/Text").GetComponent<Text> (), "com@upgrade");
		}
		{
			SimpleVList list = transform.Find ("mask/content/requireList").GetComponent<SimpleVList> ();
			List<object> vos = new List<object> ();
			sourceVOArr = new List<FillSourceData> ();
			// needSource is indexed by resource, and needSourceID is the one-based index. Zero
			// amounts are skipped, so [0, 500] yields one row with needSourceID 2 and
			// needSourceNum 500. Only these resource rows are recorded for the per-second check.
			for (int i = 0; i < data.advancedVO.needSource.Count; i++) {
				BuildingRequirementVO require = new BuildingRequirementVO ();
				require.needSourceID = i + 1;
				require.needSourceNum = (long)data.advancedVO.needSource [i];
				if (data.advancedVO.needSource [i] != 0) {
					vos.Add (require);
					sourceVOArr.Add (new FillSourceData (require));
				}
			}
			// Prerequisite building and technology rows are added with no zero check.
			for (int i = 0; i < data.advancedVO.preBuild.Count; i++) {
				BuildingRequirementVO require = new BuildingRequirementVO ();
				require.needBuildingID = data.advancedVO.preBuild [i];
				vos.Add (require);
			}
			for (int i = 0; i < data.advancedVO.preTech.Count; i++) {
				BuildingRequirementVO require = new BuildingRequirementVO ();
				require.needTechID = data.advancedVO.preTech [i];
				vos.Add (require);
			}
			// An item requirement row is added only when preItemID is non-zero.
			if (data.advancedVO.preItemID != 0) {
				BuildingRequirementVO require = new BuildingRequirementVO ();
				require.needItemID = data.advancedVO.preItemID;
				require.needItemNum = data.advancedVO.preItemNum;
				vos.Add (require);
			}
			if (pInfo != null) {
				BuildingRequirementVO progress = new BuildingRequirementVO ();
				progress.progressInfo = pInfo;
				vos.Add (progress);
			}
			list.dataProvider = vos;
		}
		{
			SimpleVList list = transform.Find ("mask/content/rewardList").GetComponent<SimpleVList> ();
			list.dataProvider = DataProviderUtil.getDataProvier (BuildRewardDescConfProxy.instance.getBuildRewardVOByBuildID (this.data.advancedVO.id));
		}
		// Debug builds enable both buttons regardless of the conditions above.
		if (UnityEngine.Debug.isDebugBuild) {
			transform.Find ("topPanel/buildBtn1").GetComponent<Button> ().interactable = true;
			transform.Find ("topPanel/buildBtn2").GetComponent<Button> ().interactable = true;
		}
		// Stopping the previous loop leaves a single checker comparing against the freshly built
		// sourceVOArr.
		if (_cor != null) {
			StopCoroutine (_cor);
		}
		_cor = StartCoroutine (checkSourceUpate ());
	}

	/// <summary>
	/// Every second, compares each resource row's current fillRequirement with the value recorded
	/// at redraw. A difference, such as a row going from unmet to met, marks the panel dirty, and
	/// the redraw records new values so the same change triggers only one refresh. The loop ends
	/// only when it is stopped or when the object is destroyed.
	/// </summary>
	private IEnumerator checkSourceUpate ()
	{
		while (true) {
			for (int i = 0, len = sourceVOArr.Count; i < len; i++) {
				if (sourceVOArr [i].fillSource != sourceVOArr [i].requireVO.fillRequirement) {
					_invalidate = true;
				}
			}
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Sends a non-instant build request (level 1, using the selected area's placeID) or an upgrade
	/// request (using the selected building's inst). ButtonLoading gets the request, buildBtn2 and
	/// onBuildResponse as the callback, and buildBtn1 is disabled so the instant request cannot
	/// also be sent.
	/// </summary>
	public void build ()
	{
		uint request = 0;
		if (this.data.advancedVO.level == 1) {
			request = BuildingService.instance.reqBuildBuilding ((int)this.data.advancedVO.id, BuildingSession.instance.selectedBuildingArea.placeID, false);
		} else {
			request = BuildingService.instance.reqUpdateBuilding ((int)BuildingSession.instance.selectedBuildingVO.baseInfo.inst, false);
		} 
		ButtonLoading.show (request, transform.Find ("topPanel/buildBtn2").GetComponent<Button> (), onBuildResponse);
		transform.Find ("topPanel/buildBtn1").GetComponent<Button> ().interactable = false;
	}

	/// <summary>
	/// Sends the same requests with the instant flag set, but only after CheckCashAndGoShop accepts
	/// realCost; when it returns false, nothing is sent.
	/// </summary>
	public void instantBuild ()
	{
		if (!HandleOpenShopCommand.CheckCashAndGoShop (realCost)) {
			return;
		}
		uint request = 0;
		if (this.data.advancedVO.level == 1) {
			request = BuildingService.instance.reqBuildBuilding ((int)this.data.advancedVO.id, BuildingSession.instance.selectedBuildingArea.placeID, true);
		} else {
			request = BuildingService.instance.reqUpdateBuilding ((int)BuildingSession.instance.selectedBuildingVO.baseInfo.inst, true);
		}
		ButtonLoading.show (request, transform.Find ("topPanel/buildBtn1").GetComponent<Button> (), onBuildResponse);
		transform.Find ("topPanel/buildBtn2").GetComponent<Button> ().interactable = false;
	}

	/// <summary>
	/// Callback given to ButtonLoading; destroys the whole panel object.
	/// </summary>
	private void onBuildResponse ()
	{
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Type values 31, 25 and 30 open their own info views, 32 and 35 show a text alert, and every
	/// other type falls back to CommonInfoView.
	/// </summary>
	public void moreInfo ()
	{
		if (this.data.advancedVO.type == 31) {
			DataCenterInfoView.create ().initView (this.data, transform.root.gameObject);
			return;
		}
		if (this.data.advancedVO.type == 32) {
			Alert.Show (null, LM.getText ("com@superWeaponDetails"));
			return;
		}
		if (this.data.advancedVO.type == 35) {
			Alert.Show (null, LM.getText ("com@archivesInfo"));
			return;
		}

		if (this.data.advancedVO.type == 25) {
			InfoCenterInfoView.create ().initView (this.data, null);
			return;

		}
		if (this.data.advancedVO.type == 30) {
			HackBaseInfoView.create ().initView (this.data, null);
			return;
		}
		CommonInfoView.Create (this.data);
	}
}

/// <summary>
/// Pairs a resource requirement row with its fillRequirement value read at construction, so
/// checkSourceUpate can detect when the live value changes.
/// </summary>
public class FillSourceData
{
	public BuildingRequirementVO requireVO;
	public bool fillSource;

	public FillSourceData (BuildingRequirementVO vo)
	{
		requireVO = vo;
		fillSource = vo.fillRequirement;
	}
}
