/*
 * Lets the player toggle five quick-hint categories with sliders backed by PlayerPrefs integer
 * keys. InitView only marks the view dirty, and the next Update runs RefreshView, which copies
 * each stored value into its slider. Slider edits reach OnSliderValueChange by index and are
 * written straight back. If any were written, OnDestroy notifies QuickHintManager once.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickHintManageView : MonoBehaviour
{
	Slider m_pBuffSlider;
	Slider m_pEventSlider;
	Slider m_pShortcutSlider;
	Slider m_pGiftSlider;
	Slider m_pMissionSlider;

	/// <summary>
	/// Set by InitView and cleared by RefreshView, so the values load on the first Update after
	/// opening, not inside InitView.
	/// </summary>
	bool m_bInvalidate = false;
	bool m_bChanged = false;
	bool m_bInited = false;

	public static QuickHintManageView Create ()
	{
		GameObject pPrefab = Resources.Load<GameObject> ("ui/setting/QuickHintManageView");
		GameObject pObj = GameObject.Instantiate (pPrefab) as GameObject;
		return pObj.GetComponent<QuickHintManageView> ();
	}

	public void InitView (GameObject pPreView = null)
	{
		transform.GetComponent <PreView> ().preView = pPreView;
		m_bInvalidate = true;
	}

	void Awake ()
	{
		m_pBuffSlider = this.GetTSlider ("Panel/Panel_2/Mask/List/Render_1/Slider");
		m_pEventSlider = this.GetTSlider ("Panel/Panel_2/Mask/List/Render_2/Slider");
		m_pShortcutSlider = this.GetTSlider ("Panel/Panel_2/Mask/List/Render_3/Slider");
		m_pMissionSlider = this.GetTSlider ("Panel/Panel_2/Mask/List/Render_4/Slider");
		m_pGiftSlider = this.GetTSlider ("Panel/Panel_2/Mask/List/Render_5/Slider");
	}

	void Update ()
	{
		if (m_bInvalidate) {
			RefreshView ();
		}
	}

	void RefreshView ()
	{
		m_bInvalidate = false;
		// Setting Slider.value raises onValueChanged when the value differs, so the guard is
		// dropped during the load to keep those calls from writing the same values back.
		m_bInited = false;
		// PlayerPrefs.GetInt returns 0 for a key never written, so an unset category starts at 0.
		m_pBuffSlider.value = PlayerPrefs.GetInt ("QuickHint_ShowBuff");
		m_pEventSlider.value = PlayerPrefs.GetInt ("QuickHint_ShowEvent");
		m_pShortcutSlider.value = PlayerPrefs.GetInt ("QuickHint_ShowShortcut");
		m_pMissionSlider.value = PlayerPrefs.GetInt ("QuickHint_ShowMission");
		m_pGiftSlider.value = PlayerPrefs.GetInt ("QuickHint_ShowGift");
		m_bInited = true;
	}

	/// <summary>
	/// nID is the slider index: 0 buff, 1 event, 2 shortcut, 3 mission, 4 gift. Any other index
	/// writes nothing but still sets m_bChanged. The float is truncated by the cast, so 0.9 is
	/// stored as 0.
	/// </summary>
	public void OnSliderValueChange (int nID)
	{
		if (m_bInited) {
			switch (nID) {
			case 0:
				PlayerPrefs.SetInt ("QuickHint_ShowBuff", (int)m_pBuffSlider.value);
				break;
			case 1:
				PlayerPrefs.SetInt ("QuickHint_ShowEvent", (int)m_pEventSlider.value);
				break;
			case 2:
				PlayerPrefs.SetInt ("QuickHint_ShowShortcut", (int)m_pShortcutSlider.value);
				break;
			case 3:
				PlayerPrefs.SetInt ("QuickHint_ShowMission", (int)m_pMissionSlider.value);
				break;
			case 4:
				PlayerPrefs.SetInt ("QuickHint_ShowGift", (int)m_pGiftSlider.value);
				break;
			}
			m_bChanged = true;
		}
	}

	void OnDestroy ()
	{
		if (m_bChanged) {
			QuickHintManager.GetInstance.SettingChange ();
		}
	}
}
