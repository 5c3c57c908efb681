/*
 * Draws one entry of the building choice list and opens the matching build panel when it is
 * clicked. Movable buildings open a new BuildingDetailView directly. Other buildings are found in
 * the city scene, opened from their placeholder and brought into view by the camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseBuildingRender : ARender
{
	public ChooseBuildingRender ()
	{

	}

	protected override void refreshView ()
	{
		var vo = this.data as BuildingVO;
		if (vo == null)
			return;
		transform.Find ("icon").GetComponent<Image> ().sprite = Resources.Load<Sprite> (vo.advancedVO.icon);
		transform.Find ("nameTxt").GetComponent<Text> ().text = vo.advancedVO.shortName;
		transform.Find ("descTxt").GetComponent<Text> ().text = vo.advancedVO.desc;
		// The not-fulfilled note is visible only while fillAll is false.
		LM.setText (transform.Find ("infoTxt").GetComponent<Text> (), "com@conditionNotFiil");
		if (vo.advancedVO.fillAll) {
			transform.Find ("infoTxt").gameObject.SetActive (false);
		} else {
			transform.Find ("infoTxt").gameObject.SetActive (true);
		}
	}

	public override void onClickRender ()
	{

		if (!(this.data as BuildingVO).advancedVO.canMove) {
			toSimClickBuilding ((this.data as BuildingVO).advancedVO.id);
		} else {
			BuildingDetailView view = BuildingDetailView.create ();
			view.data = this.data as BuildingVO;
			view.GetComponent<PreView> ().preView = transform.root.gameObject;
		}

	}

	/// <summary>
	/// Scans the direct children of the City object for an area whose active FakeBuilding has this
	/// id, and stops at the first match. If that placeholder returns no panel, the choice window is
	/// destroyed instead; with no City object or no match, nothing happens.
	/// </summary>
	private void toSimClickBuilding (int id)
	{
		GameObject city = GameObject.Find ("City");
		if (city == null) {
			return;
		}
		Transform trans = city.transform;
		int childCount = trans.childCount;
		for (int i = 0; i < childCount; i++) {
			BuildingArea child = trans.GetChild (i).GetComponent<BuildingArea> ();

			if (child != null && child.transform.Find ("FakeBuilding") != null) {
				FakeBuilding fall = child.transform.Find ("FakeBuilding").GetComponent<FakeBuilding> ();
				if (fall.gameObject.activeSelf) {
					if (fall.data.id == id) {

						BuildingDetailView view = fall.createBuildingView ();
						if (view != null) {
							view.GetComponent<PreView> ().preView = transform.root.gameObject;
							Camera.main.GetComponent<MoveToBuilding> ().moveToTarget (fall.gameObject);
						} else {
							Destroy (transform.root.gameObject);
						}
						break;
					}
				}
			}
		}
	}
}
