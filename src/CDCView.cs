/*
 * Panel opened for building type 27. create clones the prefab and the caller sets data. Start
 * passes data to the embedded BuildingHeadView, and moreInfo opens the shared info view.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class CDCView : MonoBehaviour
{
	public BuildingVO data;

	public static CDCView create()
	{
		GameObject go = Resources.Load<GameObject>("ui/building/CDC/CDCView");
		GameObject goClone = Instantiate(go) as GameObject;
		return goClone.GetComponent<CDCView>();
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
