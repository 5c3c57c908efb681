/*
 * Shows the alliance's attack masses on tab 0 and its defence masses on any other tab. Both tab
 * buttons carry count badges, and an empty list shows a no-record message. Tab changes and mass,
 * create-alliance and leave-alliance events only set a dirty flag, and Update rebuilds on the next
 * frame. The lists are read straight from the login info's union data.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class MassListView : MonoBehaviour {

	public int defaultSelectedIndex;
	public bool createFromBuilding = true;

	SimpleTab _tab;

	bool _invalidate;

	public static MassListView create() {
		GameObject resource = Resources.Load<GameObject>("ui/mass/MassListView");
		GameObject go = Instantiate(resource) as GameObject;
		return go.GetComponent<MassListView>();
	}

	void Start () {
		_tab = this.GetTUI<SimpleTab>("SimpleTab");
		// The tab handler is added after this assignment, so setting the default index does not
		// reach onTabChange.
		_tab.selectedIndex = defaultSelectedIndex;
		MassService.instance.addEventListener("ON_MASS_UPDATE", onMassChange);
		AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", onMassChange);
		AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE", onMassChange);
		_tab.onTabChangeEvent += onTabChange;
		// The badges and the no-record message stay hidden until the first rebuild.
		transform.Find("SimpleTab/Button1/numInfo").GetComponent<CanvasGroup>().alpha = 0;
		transform.Find("SimpleTab/Button2/numInfo").GetComponent<CanvasGroup>().alpha = 0f;
		transform.Find("mask/noRecord").gameObject.SetActive(false);
	}

	void OnDestroy() {
		MassService.instance.removeEventListener("ON_MASS_UPDATE", onMassChange);

		AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", onMassChange);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE", onMassChange);
	}

	void onTabChange(int page) {
		_invalidate = true;
	}

	void onMassChange (TEvent e) {
		_invalidate = true;
	}

	void Update() {
		if (_invalidate) {
			refreshView();
		}
	}

	List<UnionAttack> massList {
		get {
			// Without alliance data, an empty list is returned instead of reading the null
			// union_data.
			if (LoginService.Instance.loginInfo.union_data == null) {
				return new List<UnionAttack>();
			}
			if (_tab.selectedIndex == 0) {
				return LoginService.Instance.loginInfo.union_data.union_attack_list;
			}
			else {
				return LoginService.Instance.loginInfo.union_data.union_defence_list;
			}
		}
	}

	void refreshView() {
		_invalidate = false;
		// Without alliance data, the list and the badges keep whatever they last showed.
		if (LoginService.Instance.loginInfo.union_data == null)
			return;

		this.GetTUI<SimpleVList>("mask/list").dataProvider = DataProviderUtil.getDataProvier(massList);

		this.GetTText("SimpleTab/Button1/numInfo/Text").text = LoginService.Instance.loginInfo.union_data.union_attack_list.Count.ToString();
		// A badge is visible only when its list has at least one entry.
		transform.Find("SimpleTab/Button1/numInfo").GetComponent<CanvasGroup>().alpha = LoginService.Instance.loginInfo.union_data.union_attack_list.Count <= 0 ? 0 : 1f;

		this.GetTText("SimpleTab/Button2/numInfo/Text").text = LoginService.Instance.loginInfo.union_data.union_defence_list.Count.ToString();
		transform.Find("SimpleTab/Button2/numInfo").GetComponent<CanvasGroup>().alpha = LoginService.Instance.loginInfo.union_data.union_defence_list.Count <= 0 ? 0 : 1f;
		transform.Find("mask/noRecord").gameObject.SetActive(massList.Count == 0);
	}

	public void moreInfo() {
		// When opened from a building, this shows that building's info; otherwise it shows a text
		// alert.
		if (createFromBuilding) {
			CommonInfoView.Create(BuildingSession.instance.selectedBuildingVO);
		}
		else {
			Alert.Show(null, LM.getText("com@CDCViewDesc"), null);
		}
	}

}
