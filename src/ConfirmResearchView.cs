/*
 * Confirmation popup for researching a tech that shows the tech tree node, name, description, a
 * lock image while the tech is locked, and the total and next buff texts. As with the other
 * academy popups, refreshView runs on both Start and OnEnable, and the null guard covers the run
 * before data is set.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using DG.Tweening;

public class ConfirmResearchView  :MonoBehaviour{
	public TecVO data;
	public GameObject tecTreeView;

	public static ConfirmResearchView create() {
		GameObject prefab = Resources.Load<GameObject> ("ui/building/academy/ConfirmResearchView");
		GameObject go = (GameObject)Instantiate (prefab);
		return go.GetComponent<ConfirmResearchView> ();
	}

	void Start() {
		refreshView();
	}

	void OnEnable() {
		refreshView();
	}

	private void refreshView() {
		if(data == null) {
			return;
		}
		transform.Find("Panel/TecTreeRender").GetComponent<TecTreeRender>().data = data;
		transform.transform.Find("Panel/researchBtn/lockImg").gameObject.SetActive (!data.unlocked);
		if(data.advancedVO.isParamPercent) {
			// Percent values are stored in hundredths: 250 becomes 2.5 and shows as 2.5%, while
			// 300 becomes 3 and shows as 3%, because whole numbers skip the one-decimal N1 format.
			float curValue = data.totalBuffOfSameType * 1f / 100;
			float nextValue = data.advancedVO.param1 * 1f / 100;
			string curStr = curValue.ToString();
			string nextStr = nextValue.ToString();
			if((int)curValue != curValue) {
				curStr = curValue.ToString("N1");
			}
			if((int)nextValue != nextValue) {
				nextStr = nextValue.ToString("N1");
			}
			LM.setText(transform.Find("Panel/totalTxt").GetComponent<Text>(), "com@totalBuff", curStr + "%");
			LM.setText(transform.Find("Panel/nextTxt").GetComponent<Text>(), "com@nextBuff", nextStr + "%");
		} else {
			LM.setText(transform.Find("Panel/totalTxt").GetComponent<Text>(), "com@totalBuff", data.totalBuffOfSameType);
					LM.setText(transform.Find("Panel/nextTxt").GetComponent<Text>(), "com@nextBuff", data.advancedVO.param1);
		}

		// A tecFuc of 0 blanks both buff texts, overriding whatever was just set.
		if (data.advancedVO.tecFuc == 0) {
			transform.Find ("Panel/totalTxt").GetComponent<Text> ().text = string.Empty;
			transform.Find ("Panel/nextTxt").GetComponent<Text> ().text = string.Empty;
		}
		transform.Find("Panel/nameTxt").GetComponent<Text>().text = data.advancedVO.name;
		transform.Find("Panel/descTxt").GetComponent<Text>().text = data.advancedVO.desc;
	}

	/// <summary>
	/// Opens the detail view for the same tech and links it back to the tech tree view as its
	/// previous view before this popup is destroyed.
	/// </summary>
	public void research() {
		AcademyDetailView detail = AcademyDetailView.create();
		detail.data = data;
		detail.GetComponent<PreView>().preView = tecTreeView;
		Destroy(gameObject);
	}

	public void moreInfo() {
		TecUpgradeDetailView.create().data = data.advancedVO;
	}

	public void close() {
		GetComponent<PreView>().isBack = true;
		Destroy(gameObject);
	}
}
