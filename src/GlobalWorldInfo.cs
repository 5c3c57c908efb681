/*
 * Shows, in a world-map label, the position of the kingdom tile under the camera, and announces
 * the kingdom name for 3.5 seconds whenever that tile belongs to a different kingdom than before.
 * Update also moves the label to the bottom edge while the bottom menu is hidden and restores its
 * original offset when the menu returns. Start caches the world object, camera, text and rect
 * values; if no object is tagged GlobalWorld, Update does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class GlobalWorldInfo : MonoBehaviour
{
	private GameObject _world;

	private Camera _cam;

	private MouseListener _mouseListener;

	private Text _text;

	private GameObject _bottomMenu;

	private GameObject _kingdomInfo;

	private Coroutine _c;

	private Vector2 _orgPos;

	private Vector2 _orgSize;

	private bool _isInBottom;

	/// <summary>
	/// The last camera position handled; the tile lookup is skipped while the camera stays at this
	/// position.
	/// </summary>
	private Vector3 _lastCamPos = Vector3.back;

	/// <summary>
	/// -1 means no kingdom has been seen yet, so the first tile found starts the announcement.
	/// </summary>
	private int _lastK = -1;

	private void Start()
	{
		this._world = GameObject.FindGameObjectWithTag("GlobalWorld");
		this._cam = Camera.main;
		if (this._world != null)
		{
			this._mouseListener = this._world.GetComponent<MouseListener>();
		}
		this._text = base.transform.Find("Text").GetComponent<Text>();
		this._bottomMenu = BottomMenuView.instance.gameObject;
		this._orgPos = base.GetComponent<RectTransform>().offsetMin;
		this._orgSize = base.GetComponent<RectTransform>().sizeDelta;
		this._kingdomInfo = base.transform.Find("enterKingdomHint").gameObject;
		this._kingdomInfo.SetActive(false);
	}

	private void Update()
	{
		if (this._world == null)
		{
			return;
		}
		// _isInBottom makes each move run once per change in the menu's visibility instead of
		// every frame.
		if (!this._isInBottom && !this._bottomMenu.activeSelf)
		{
			this.toBottom();
		}
		else if (this._isInBottom && this._bottomMenu.activeSelf)
		{
			this.toNormal();
		}
		if (this._lastCamPos == this._cam.transform.position)
		{
			return;
		}
		this._lastCamPos = this._cam.transform.position;
		Vector3 vector = this._cam.WorldToScreenPoint(this._lastCamPos);
		TileVOWithK kindomTileByScreenPos = this._mouseListener.getKindomTileByScreenPos(vector);
		if (kindomTileByScreenPos != null)
		{
			string strc = PositionUtil.getStr(kindomTileByScreenPos);
			if (strc != this._text.text)
			{
				this._text.text = PositionUtil.getStr(kindomTileByScreenPos);
			}
			if (this._lastK != kindomTileByScreenPos.k)
			{
				this._lastK = kindomTileByScreenPos.k;
				// Restarts the announcement, so entering a newer kingdom cancels the older timer
				// instead of letting it hide the new text early.
				if (this._c != null)
				{
					base.StopCoroutine(this._c);
					this._c = null;
				}
				this._c = base.StartCoroutine(this.showEnterNewK());
			}
		}
		else
		{
			this._text.text = string.Empty;
		}
	}

	private IEnumerator showEnterNewK()
	{
        this._kingdomInfo.SetActive(true);
        string str = LM.getText("com@enterK", KingdomProxy.instance.getKingdomNameByID(this._lastK));
        this._kingdomInfo.transform.Find("Text").GetComponent<TypeWriter>().setIsReverse(LM.isArab);
        this._kingdomInfo.transform.Find("Text").GetComponent<TypeWriter>().text = str;
		yield return new WaitForSeconds(3.5f);
		this._kingdomInfo.SetActive(false);
		this._c = null;
	}

	private void toBottom()
	{
		Vector2 offsetMin = base.GetComponent<RectTransform>().offsetMin;
		// Only the bottom offset is zeroed; the size is reset to the value cached in Start.
		offsetMin.y = 0f;
		base.GetComponent<RectTransform>().offsetMin = offsetMin;
		this._isInBottom = true;
		base.GetComponent<RectTransform>().sizeDelta = this._orgSize;
	}

	private void toNormal()
	{
		base.GetComponent<RectTransform>().offsetMin = this._orgPos;
		this._isInBottom = false;
		base.GetComponent<RectTransform>().sizeDelta = this._orgSize;
	}
}
