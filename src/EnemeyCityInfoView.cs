/*
 * Shows an enemy city's name and position on a panel; assigning the data property stores the node
 * and rewrites both texts at once, and close destroys the whole view object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using data;

public class EnemeyCityInfoView : MonoBehaviour
{
	private MapCityNode _data;

	public EnemeyCityInfoView()
	{
	}

	private void Start()
	{
		base.GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
	}

	private void refreshView()
	{
		// Assigning null leaves the texts from the previous node on screen.
		if (this.data == null)
		{
			return;
		}
		base.transform.Find("Panel/nameTxt").GetComponent<Text>().text = this.data.name;
		base.transform.Find("Panel/posTxt").GetComponent<Text>().text = PositionUtil.getStr(this.data.position);
	}

	public void close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	// Property

	public MapCityNode data
	{
		get
		{
			return this._data;
		}
		set
		{
			this._data = value;
			this.refreshView();
		}
	}
}
