/*
 * Panel opened for building type 31. create clones the prefab and the caller sets data. Start
 * passes data to the embedded BuildingHeadView, and moreInfo opens the shared info view.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class DataCenterView : MonoBehaviour
{
	public BuildingVO data;

	public static DataCenterView create()
	{
		GameObject go = Resources.Load<GameObject>("ui/building/DataCenterView");
		GameObject goClone = Instantiate(go) as GameObject;
		return goClone.GetComponent<DataCenterView>();
	}

	void Start()
	{
		transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = data;
	}

	public void moreInfo()
	{
		CommonInfoView.Create(data);
	}
}
