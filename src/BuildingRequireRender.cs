/*
 * Draws one row of the building requirement list: an icon, the name, and a check mark when the
 * requirement is met or an action button when it is not, with the name shown in red while unmet.
 * Progress rows and resource rows start a coroutine that rewrites their text every second, and
 * each redraw stops the previous coroutine first. getStuff is the button action and routes to the
 * screen for the first requirement kind set on the row.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using data;
using System.Collections.Generic;

public class BuildingRequireRender : ARender
{
	public Sprite goodImg;

	public Sprite badImg;

	private Text _txt;
	private Text _subTxt;
	private Color _orgTxtColor;
	private bool _fillRequire;
	private Coroutine _cor;
	/// <summary>
	/// Captures the prefab's text color before any redraw turns it red, so met rows can get it
	/// back.
	/// </summary>
	void Awake ()
	{
		_orgTxtColor = transform.Find ("txt").GetComponent<Text> ().color;
	}

	void Start ()
	{
		refreshView ();
		_needRefreshView = false;
	}

	protected override void refreshView ()
	{
		BuildingRequirementVO vo = this.data as BuildingRequirementVO;
		transform.Find ("icon").GetComponent<Image> ().sprite = TResources.loadSprite (vo.icon, "png");
		_txt = transform.Find ("txt").GetComponent<Text> ();
		_txt.text = vo.name;
		_subTxt = transform.Find ("subTxt").GetComponent<Text> ();
		_subTxt.text = string.Empty;
		bool fillRequire = vo.fillRequirement;
		transform.Find ("con").GetComponent<Image> ().sprite = goodImg;
		transform.Find ("con").gameObject.SetActive (fillRequire);
		transform.Find ("btn").gameObject.SetActive (!fillRequire);
		this.GetTText ("btn/Text").text = btnName;
		Color c = !fillRequire ? Color.red : _orgTxtColor;
		_txt.color = c;
		_fillRequire = fillRequire;
		if (_cor != null) {
			StopCoroutine (_cor);
		}
		if (vo.progressInfo != null) {
			_cor = StartCoroutine (updateProgress ());
		} else if (vo.needSourceID != 0) {
			_cor = StartCoroutine (updateSource ());
		}
	}

	/// <summary>
	/// The label checks building, then technology, then progress; resource and item rows fall
	/// through to the last label.
	/// </summary>
	private string btnName {
		get {
			BuildingRequirementVO vo = this.data as BuildingRequirementVO;
			if (vo.needBuildingID != 0) {
				return LM.getText ("com@build");
			}
			if (vo.needTechID != 0) {
				return LM.getText ("com@research");
			}
			if (vo.progressInfo != null) {
				return LM.getText ("com@acc");
			}
			return LM.getText ("AcademyDetailView@btn");
		}

	}
	private IEnumerator updateSource ()
	{
		while (true) {
			BuildingRequirementVO vo = this.data as BuildingRequirementVO;
			_txt.text = vo.name;
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Shows the remaining time of the progress every second, read fresh from
	/// ProgressUpdateManager.
	/// </summary>
	private IEnumerator updateProgress ()
	{
		while (true) {
			BuildingRequirementVO vo = this.data as BuildingRequirementVO;
			int leftTime = ProgressUpdateManager.getLeftTime (vo.progressInfo);
			_txt.text = vo.name;
			_subTxt.text = LM.getText ("com@leftTime") + ":" + DateUtil.getTimeStr (leftTime);
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Checks the requirement kinds in a fixed order and handles only the first non-zero one:
	/// resource, item, prerequisite building, technology, then progress. Resource, item and
	/// progress rows all go to QuickBuyCommand with this window's root as pPreView.
	/// </summary>
	public void getStuff ()
	{
		var vo = this.data as BuildingRequirementVO;
		if (vo.needSourceID != 0) {
			QuickBuyData qqData = new QuickBuyData ();
			qqData.pPreView = this.transform.root.gameObject;
			qqData.nResourceID = (int)vo.needSourceID;
			new QuickBuyCommand ().excute (qqData);
			return;
		}

		if (vo.needItemID != 0) {
			QuickBuyData data = new QuickBuyData ();
			data.pItemInfo = new DBItemInfo ();
			data.pItemInfo.item_id = vo.needItemID;
			data.pItemInfo.item_num = vo.needItemNum;
			data.pPreView = this.transform.root.gameObject;
			new QuickBuyCommand ().excute (data);
			return;
		}

		// Navigates to the required building's type and level and destroys the entire window.
		if (vo.needBuildingID != 0) {
			var info = BuildConfProxy.instance.getBuildAdvancedVOByID ((int)vo.needBuildingID);
			new GoTargetBuildingOrAreaCommand ().excute (info.type, info.level);
			Destroy (this.transform.root.gameObject);
			return;
		}
		// Opens the technology panel only when a building of advanced type 21 exists whose status
		// is neither 2 nor 3 and the tech type has a top entry; otherwise the click does nothing.
		if (vo.needTechID != 0) {
			var info = BuildingService.instance.getBuildingList ().Find (p => {
				return p.baseInfo.status != 2
				&& p.baseInfo.status != 3
				&& p.advancedVO.type == 21;
			});
			if (info != null) {
				var advInfo = TecConfProxy.instance.getTecAdvancedVOByID ((int)vo.needTechID);
				var tInfo = AcademyService.instance.getTopTecOfType (advInfo.type);
				if (tInfo != null) {
					AcademyDetailView view = AcademyDetailView.create ();
					view.data = new TecVO (tInfo);
					view.GetComponent<PreView> ().preView = this.transform.root.gameObject;
				}
			}
			return;
		}
		if (vo.progressInfo != null) {
			QuickBuyData data = new QuickBuyData ();
			data.pPreView = this.transform.root.gameObject;
			data.pProgressInfo = vo.progressInfo;
			new QuickBuyCommand ().excute (data);
		}

	}
}
