/*
 * Shows a confirmation dialog for tearing down a building, with a fast teardown that uses an owned
 * item (or buys one) and a normal timed teardown. The caller must set data after create and before
 * Start runs, because refreshView reads data.advancedVO on the first frame. Both actions send
 * reqCancelBuild with the building's inst and then destroy the view, differing only in the item id
 * passed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;

public class ConfirmDestructView : MonoBehaviour
{
	public BuildingVO data;
	/// <summary>
	/// Item id sent with a fast teardown request; its configured nPrice is shown on btn1 when no
	/// fast-teardown item is owned.
	/// </summary>
	private int _fastDestuctItemID = 9;

	void Start ()
	{
		refreshView ();
	}

	public static ConfirmDestructView create ()
	{
		var prefab = Resources.Load<GameObject> ("ui/building/ConfirmDestructView"); 
		var instance = Instantiate (prefab) as GameObject;
		return instance.GetComponent<ConfirmDestructView> ();
	}

	private void refreshView ()
	{
		// Owned pack items with nItemFunc 111 count as fast-teardown items; their count picks the
		// btn1 label and fills ownTxt.
		List<PackItemVO> fastBreakItems = TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserPackList ().FindAll (p => p.pItemVO.nItemFunc == 111);
		int fastBreakCount = fastBreakItems.Count;
		if (fastBreakCount == 0) {
			// Price is compared as ulong against resource 6; red text only flags the shortfall,
			// and the button stays clickable.
			if (LoginService.Instance.getSourceNum (6) < (ulong)TInstance<ItemConfProxy>.GetInstance.GetItemVOByID (_fastDestuctItemID).nPrice) {
				transform.Find ("Panel/btn1/cost/Text").GetComponent<Text> ().color = Color.red;
			}
			LM.setText (transform.Find ("Panel/btn1/Text").GetComponent<Text> (), "com@buyAndUse");
			transform.Find ("Panel/btn1/cost").gameObject.SetActive (true);
			transform.Find ("Panel/btn1/cost/Text").GetComponent<Text> ().text = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID (_fastDestuctItemID).nPrice.ToString ();
		} else {
			LM.setText (transform.Find ("Panel/btn1/Text").GetComponent<Text> (), "com@use");
			transform.Find ("Panel/btn1/cost").gameObject.SetActive (false);
		}

		LM.setText (transform.Find ("Panel/ownTxt").GetComponent<Text> (), "com@ownNumber", fastBreakCount);
		LM.setText (transform.Find ("Panel/btn2/Text").GetComponent<Text> (), "com@use");
		// Shows how long the normal teardown takes, formatted from
		// data.advancedVO.realDestructTime.
		transform.Find ("Panel/btn2/cost/Text").GetComponent<Text> ().text = DateUtil.getTimeStr (data.advancedVO.realDestructTime);
	}

	public void fastDestruct ()
	{
		if (data != null) {
			// With no item owned, too little of resource 6 opens the shop instead of sending the
			// request; the view closes either way.
			if (TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserPackList ().FindAll (p => p.pItemVO.nItemFunc == 111).Count == 0
				&& LoginService.Instance.getSourceNum (6) < (ulong)TInstance<ItemConfProxy>.GetInstance.GetItemVOByID (_fastDestuctItemID).nPrice) {
				new HandleOpenShopCommand ().excute (null);
			} else {
				BuildingService.instance.reqCancelBuild (data.baseInfo.inst, _fastDestuctItemID);
			}
		}
		close ();
	}

	public void destuct ()
	{
		// Only one build-type progress may run at a time; while one exists the alert is shown and
		// the view stays open.
		if (ProgressService.instance.getProgressList ().Find (p => p.type == ProgressType.BuildProgress) != null) {
			Alert.Show (null, LM.getText ("com@buildingFull"), null, string.Empty);
			return;
		}
		if (data != null) {
			// Item id 0 asks for the normal timed teardown instead of the item-based one.
			BuildingService.instance.reqCancelBuild (data.baseInfo.inst, 0);
		}
		close ();
	}

	public void close ()
	{
		Destroy (gameObject);
	}
}
