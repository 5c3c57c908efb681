/*
 * Shows or hides a kingdom label's detail and new-icon children according to the world zoom: once
 * a second it reads the ZoomControler on the object named World, hides both children above a ratio
 * of 1.25 and shows them otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using data;

public class KingdomInfoRender : MonoBehaviour
{
	public WorldKingdom kingdom;

	private GameObject _detail;

	private ZoomControler _zoomControler;

	private GameObject _newIcon;

	public KingdomInfoRender()
	{
	}

	private void Start()
	{
		this._zoomControler = GameObject.Find("World").GetComponent<ZoomControler>();
		this._detail = base.transform.Find("detailInfo").gameObject;
		this._newIcon = base.transform.Find("newIcon").gameObject;
		base.StartCoroutine(this.checkZoom());
	}

	private IEnumerator checkZoom()
	{
		while (true)
		{
			// The wait comes before the first check, so both children keep their prefab state for
			// the first second.
			yield return new WaitForSeconds(1f);
			if (this._zoomControler != null)
			{
				if (this._zoomControler.getZoomRatio() > 1.25f)
				{
					this._detail.SetActive(false);
					this._newIcon.SetActive(false);
				}
				else
				{
					this._detail.SetActive(true);
					this._newIcon.SetActive(true);
				}
			}
		}
	}

	private void Update()
	{
	}
}
