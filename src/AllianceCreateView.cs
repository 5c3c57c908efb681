/*
 * Drives the alliance creation form: a name field, a three-character nick field, a language picker
 * and an icon picker. Entering a field first checks it locally with CheckNameValidUtil, then asks
 * AllianceCreateAndJoinService to verify it. The service's name and nick response events call
 * refreshView, which reads the service's verdicts through getIsNameEnable to set the status icons
 * and the finish button. done sends the create request only when both verdicts pass. Start must
 * run before the change handlers, since it assigns the input fields they read.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceCreateView : MonoBehaviour {
	public Sprite goodImg;
	public Sprite badImg;

	private int _iconID;
	private int _langID;
	private InputField _nameInput;
	private InputField _nickInput;

	/// <summary>
	/// Set once the user has submitted the field. Until then refreshView neither shows its status
	/// icon nor enables the finish button.
	/// </summary>
	private bool _nameEidt;
	private bool _nickEidt;

	public AllianceCreateView () {
	}

	private void Start () {
		AllianceCreateAndJoinService.instance.addEventListener("ON_CHECK_ALLIANCE_NAME_RESPONSE", onCheckWordResponse);
		AllianceCreateAndJoinService.instance.addEventListener("ON_CHECK_ALLIANCE_NICK_RESPONSE", onCheckWordResponse);
		_nameInput = transform.Find("mask/Panel/list/namePanel/InputField").GetComponent<InputField>();
		_nickInput = transform.Find("mask/Panel/list/nickPanel/InputField").GetComponent<InputField>();
		transform.Find("mask/Panel/list/nickPanel/status").gameObject.SetActive(false);
		transform.Find("mask/Panel/list/namePanel/status").gameObject.SetActive(false);
		transform.Find("mask/Panel/list/finishPanel/Button").GetComponent<Button>().interactable = false;
		// Called here so the remaining-character counters are filled for whatever text the fields
		// start with.
		onNickChange();
		onNameChange();
		_iconID = 1;
		_langID = 0;
		transform.Find("mask/Panel/list/langPanel/Text").GetComponent<Text>().text = LM.getText("com@langName" + _langID);
		transform.Find("mask/Panel/list/iconPanel/Image").GetComponent<Image>().sprite = TResources.loadSprite("icon/alliance/slogan/" + _iconID, "png");
		// Replaces the language 0 label set above with the current language and stores that id in
		// _langID.
		setLang(LM.CURRENT_LANG);
	}

	private void OnDestroy() {
		AllianceCreateAndJoinService.instance.removeEventListener("ON_CHECK_ALLIANCE_NAME_RESPONSE", onCheckWordResponse);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_CHECK_ALLIANCE_NICK_RESPONSE", onCheckWordResponse);
		AllianceCreateAndJoinService.instance.resetNameDic();
	}

	private void onCheckWordResponse(TEvent e) {
		refreshView();
	}

	public void onChooseIcon() {
		ChooseAllianceIconView view = ChooseAllianceIconView.create();
		// The chosen-icon callback updates both the id later sent by done and the preview sprite.
		view.GetComponent<PreView>().preView = transform.root.gameObject;
		view.onChoosed = delegate(int id) {
			_iconID = id;
			transform.Find("mask/Panel/list/iconPanel/Image").GetComponent<Image>().sprite = TResources.loadSprite("icon/alliance/slogan/" + id, "png");
		};
	}

	public void onChooseLang() {
		ChooseLangView view = ChooseLangView.create();
		view.needQuitGame = false;
		view.GetComponent<PreView>().preView = transform.root.gameObject;
		view.onChoosed = delegate (int id) {
			setLang(id);
		};
		
	}

	private void setLang(int id) {
		_langID = id;
		transform.Find("mask/Panel/list/langPanel/Text").GetComponent<Text>().text = LM.getText("com@langName" + id);
	}

	public void onNameChange() {
		int len = _nameInput.text.Length;
		// The counter shows 20 minus the current length, so 6 typed characters show 14.
		transform.Find("mask/Panel/list/namePanel/leftTxt").GetComponent<Text>().text = LM.getText("com@leftWords", 20 - len);
	}
	
	public void onNameEnter() {
		_nameEidt = true;
		string name = _nameInput.text;
		// Names shorter than 4 characters, or with characters CheckNameValidUtil rejects, are not
		// sent to the service. The alert appears only for the character check, so a short name
		// made of allowed characters just refreshes the status.
		if (name.Length < 4 || !CheckNameValidUtil.isValid(name)) {
			refreshView();
			if (!CheckNameValidUtil.isValid(name)) {
				Alert.Show(null, LM.getText("com@nameInvalideHint"), null, string.Empty);
			}
			return;
		}
		// Type 1 marks a name check. The returned sequence number ties the loading indicator on
		// the input to this request.
		uint seq = AllianceCreateAndJoinService.instance.reqCheckWordEnable(name, 1);
		ButtonLoading.show(seq, _nameInput);
	}
	
	public void onNickChange() {
		int len = _nickInput.text.Length;
		// The counter shows 3 minus the current length, so one typed character shows 2.
		transform.Find("mask/Panel/list/nickPanel/leftTxt").GetComponent<Text>().text = LM.getText("com@leftWords", 3 - len);
	}
	
	public void onNickEnter() {
		_nickEidt = true;
		string name = _nickInput.text;
		// The nick must be exactly 3 characters, matching the limit counted down in onNickChange.
		if (name.Length != 3 || !CheckNameValidUtil.isValid(name)) {
			refreshView();
			if (!CheckNameValidUtil.isValid(name)) {
				Alert.Show(null, LM.getText("com@nameInvalideHint"), null, string.Empty);
			}
			return;
		}
		// Type 2 marks a nick check, matching the type passed to getIsNameEnable for the nick in
		// refreshView.
		uint seq = AllianceCreateAndJoinService.instance.reqCheckWordEnable(name, 2);
		ButtonLoading.show(seq, _nickInput);
	}

	private void refreshView() {
		string name = _nameInput.text;
		string nick = _nickInput.text;
		transform.Find("mask/Panel/list/namePanel/status").gameObject.SetActive(_nameEidt);
		transform.Find("mask/Panel/list/nickPanel/status").gameObject.SetActive(_nickEidt);
		// all starts true and is cleared by any submitted field whose check fails, or by either
		// field not yet submitted. The button is therefore enabled only when both fields were
		// entered and both pass.
		bool all = true;
		if (AllianceCreateAndJoinService.instance.getIsNameEnable(name, 1)) {
			transform.Find("mask/Panel/list/namePanel/status").GetComponent<Image>().sprite = goodImg;
		} else {
			if (_nameEidt) {
				transform.Find("mask/Panel/list/namePanel/status").GetComponent<Image>().sprite = badImg;
				all = false;
			}
		}
		if (AllianceCreateAndJoinService.instance.getIsNameEnable(nick, 2)) {
			transform.Find("mask/Panel/list/nickPanel/status").GetComponent<Image>().sprite = goodImg;
		} else {
			if (_nickEidt) {
				transform.Find("mask/Panel/list/nickPanel/status").GetComponent<Image>().sprite = badImg;
				all = false;
			}
		}

		if (!_nickEidt || !_nameEidt) {
			all = false;
		}
		transform.Find("mask/Panel/list/finishPanel/Button").GetComponent<Button>().interactable = all;
	}

	public void done() {
		string name = _nameInput.text;
		string nick = _nickInput.text;
		// Refreshes first so the icons match the current text, then checks both verdicts again
		// rather than relying on the button state.
		refreshView();
		if (AllianceCreateAndJoinService.instance.getIsNameEnable(name, 1) && AllianceCreateAndJoinService.instance.getIsNameEnable(nick, 2)) {
			AllianceCreateAndJoinService.instance.reqCreateAlliance(name, nick, _langID, _iconID, LM.getText("com@defaultNotice"));
		}
	}
}
