/*
 * Lists the configured buildings that can go in the currently selected area, with entries that
 * meet all conditions first. A separate list shows the fixed building IDs the player does not yet
 * have. Build update and completion events only set _invalidate, and Update then rebuilds both
 * lists once. Setting the static targetBuildingType before the window starts scrolls to and frames
 * that entry, and OnDestroy resets it to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ChooseBuildingView : MonoBehaviour
{
	private SimpleVList _list;
	public static int targetBuildingType = 0;


	public ChooseBuildingView ()
	{

	}

	void Start ()
	{
		BuildingService.instance.addEventListener ("ON_BUILD_UPDATE", onUpdate);
		BuildingService.instance.addEventListener ("ON_BUILD_COMPLETE", onUpdate);
		refreshView ();
		// Scrolling waits 0.06 seconds because it searches for the ChooseBuildingRender children
		// the list creates from the data set in refreshView.
		if (targetBuildingType != 0) {
			Invoke ("scrollToTargetRender", 0.06f);
		}
	}

	private void scrollToTargetRender ()
	{
		var rs = this.GetComponentsInChildren<ChooseBuildingRender>();
		for(int i = 0, len = rs.Length; i < len; i++){
			var r = rs[i];
			var vo = r.data as BuildingVO;
			if(vo == null){
				continue;
			}
			if(vo.advancedVO.id == targetBuildingType){
				_list.gameObject.AddComponent<ScrollToRender>().targetRender = r.gameObject;
				r.transform.Find("frame").gameObject.SetActive(true);
				break;
			}
		}
	}

	/// <summary>
	/// Unsubscribes only when the service instance exists.
	/// </summary>
	void OnDestroy ()
	{
		if (BuildingService.hasInstance ()) {
			BuildingService.instance.removeEventListener ("ON_BUILD_UPDATE", onUpdate);	
			BuildingService.instance.removeEventListener ("ON_BUILD_COMPLETE", onUpdate);	
		}
		targetBuildingType = 0;
	}

	private void onUpdate (TEvent e)
	{
		_invalidate = true;
	}

	private bool _invalidate;
	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		}
		
	}

	private void refreshView ()
	{
		_invalidate = false;
		_list = transform.Find ("mask/list").GetComponent<SimpleVList> ();
		var arr = new List<BuildingVO> ();
		var dic = BuildConfProxy.instance.dic;
		foreach (var item in dic.Values) {
			var itemInfo = new BuildingVO (null, item);
			arr.Add (itemInfo);
		}

		// List<T>.Sort is not stable, so entries with equal fillAll may change order between
		// refreshes.
		var vos = arr.FindAll (filter);
		vos.Sort (sort);
		_list.dataProvider = DataProviderUtil.getDataProvier (vos);

		LM.setText (transform.Find ("ViewTopUI/nameTxt").GetComponent<Text> (), "com@buildingList");
		if (BuildingSession.instance.selectedBuildingArea.isOutside) {
			LM.setText (transform.Find ("mask/list/txtBg/Text").GetComponent<Text> (), "com@outsideBuilding");
		} else {
			LM.setText (transform.Find ("mask/list/txtBg/Text").GetComponent<Text> (), "com@insideBuilding");
		}
		Invoke ("scrollListToTop", 0.06f);
		refreshFixedBuildings ();
	}

	private void refreshFixedBuildings ()
	{
		var arr = new List<BuildingVO> ();

		// Each ID that already has building base info is skipped, so this list shows only
		// buildings not yet present.
		int[] requireBuildingsID = new int[]{
			22, 36, 32, 23, 24, 25, 33,
			26, 27, 30, 31, 35, 21, 34
		};
		for (int i = 0; i < requireBuildingsID.Length; i++) {
			if (BuildingService.instance.getBuildingBaseInfoByID (requireBuildingsID [i]) != null) {
				continue;
			}

			BuildingVO vo = new BuildingVO (null, BuildConfProxy.instance.getBuildAdvancedVOByID (requireBuildingsID [i]));
			arr.Add (vo);
		}
		transform.Find ("mask/list/fixedBuildings").GetComponent<SimpleVList> ().dataProvider = DataProviderUtil.getDataProvier (arr);
	}

	private void scrollListToTop ()
	{
		transform.Find ("mask").GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;
	}

	private int sort (BuildingVO p1, BuildingVO p2)
	{
		if (p1.advancedVO.fillAll && !p2.advancedVO.fillAll) {
			return -1;
		}
		if (!p1.advancedVO.fillAll && p2.advancedVO.fillAll) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Keeps entries that are movable, at level 1 or below, match the selected area's
	/// inside/outside flag and have not reached their maximum count.
	/// </summary>
	private bool filter (BuildingVO vo)
	{
		if(!vo.advancedVO.canMove){
			return false;
		}
		if (vo.advancedVO.level > 1) {
			return false;
		}
		if (vo.advancedVO.isOutside != BuildingSession.instance.selectedBuildingArea.isOutside) {
			return false;
		}
		if (vo.advancedVO.isReachMaxNum)
			return false;
		return true;
	}
}
