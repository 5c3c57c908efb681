/*
 * Shows the mass alert button only while the player's alliance has a defence entry whose main army
 * progress begins at 0, and rechecks whenever the mass service reports an add or remove.
 */
using UnityEngine;
using data;

public class MassAlertButton : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		MassService.instance.addEventListener("ON_MASS_ADD_OR_REMOVE", onMassUpdate);
		// Running once here sets the initial state without waiting for an event.
		onMassUpdate(null);
	}
	
	private void onMassUpdate(TEvent e)
	{
		if(LoginService.Instance.loginInfo == null)
		return;
		bool visible = LoginService.Instance.loginInfo.union_data != null && LoginService.Instance.loginInfo.union_data.union_defence_list.Find(p=>p.main_army.progress_info.begin==0) != null;
		setVisible(visible);
	}

	private void OnDestroy()
	{
		if(MassService.hasInstance())
		MassService.instance.removeEventListener("ON_MASS_ADD_OR_REMOVE", onMassUpdate);
	}
	
	/// <summary>
	/// Hiding keeps the object active but makes it transparent, unclickable and excluded from
	/// layout, so it takes no space.
	/// </summary>
	private void setVisible(bool value)
	{
		GetComponent<CanvasGroup>().interactable = value;
		GetComponent<CanvasGroup>().alpha = (!value) ? 0 : 1;
		
		GetComponent<CanvasGroup>().blocksRaycasts = value;
		GetComponent<UnityEngine.UI.LayoutElement>().ignoreLayout = !value;
	}
	
	public void goMass()
	{
		MassListView view = MassListView.create();
		view.defaultSelectedIndex = 1;
	}
}
