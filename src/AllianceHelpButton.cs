/*
 * Shows how many alliance help requests the player can still answer, and hides itself when there
 * are none. It refreshes on help list changes and on alliance creation. The static instance is set
 * in Awake and cleared in OnDestroy. forceHide keeps the button hidden even when the count is
 * positive.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceHelpButton : MonoBehaviour {
	private Text m_pNumText;
	public static AllianceHelpButton instance;
	public AllianceHelpButton() {
	}

	void Awake()
	{
		instance = this;
		m_pNumText = this.GetTText("Text");
	}

	private void Start () {
		AllianceHelpService.instance.addEventListener(AllianceHelpService.ON_HELP_LIST_CHANGE, RefreshHelpBtn);
		AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", RefreshHelpBtn);

		// Before this flag is set RefreshHelpBtn returns at once, so the OnEnable call Unity makes
		// before Start is ignored and the first real refresh happens here.
		_started = true;
		RefreshHelpBtn(null);
	}

	private bool _started;
	private bool _forceHide;
	public bool forceHide {
		set {
			_forceHide = value;
			gameObject.SetActive(!value);
		}
	}

	void OnEnable()
	{
		RefreshHelpBtn(null);
	}

	private void RefreshHelpBtn(TEvent pTEvent)
	{
		if (!_started) {
			return;
		}
		int count = AllianceHelpService.instance.needHelpNumWithoutSelf;
		m_pNumText.text = count.ToString();
		// Hides the button both when the count is zero and when forceHide is set.
		gameObject.SetActive(count>0 && !_forceHide);
	}

	public void	OnClickHelpBtn()
	{
		AllianceHelpView.create();
	}

	private void OnDestroy() {
		// Checking hasInstance first keeps the lazy instance getter from building a new
		// AllianceHelpService just to unregister.
		if (AllianceHelpService.hasInstance()) {
			AllianceHelpService.instance.removeEventListener(AllianceHelpService.ON_HELP_LIST_CHANGE, RefreshHelpBtn);
		}
		if (AllianceCreateAndJoinService.hasIntance()) {
			AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", RefreshHelpBtn);
		}

		instance = null;
	}
}
