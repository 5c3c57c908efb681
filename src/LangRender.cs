/*
 * Language list row: shows the localized name for its id and marks itself selected when the id
 * matches the current language choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangRender : ARender
{
	protected override void refreshView ()
	{
		if (data == null)
			return;
		int id = (data as LangRenderVO).id;
		this.GetTUI<Text> ("Text").text = LM.getText ("com@langName" + id);	
		if (LoginService.Instance.loginInfo == null)
			return;
		// Alliance rows compare against the union's language; with no union, the id 0 row is
		// selected.
		if ((data as LangRenderVO).forAlliance == true) {
			if (LoginService.Instance.loginInfo.union_data != null) {
				if (LoginService.Instance.loginInfo.union_data.word == (data as LangRenderVO).id) {
					transform.parent.GetComponent<SimpleVList> ().refreshSelectedRender (gameObject);
				}
			} else {
				if ((data as LangRenderVO).id == 0) {
					transform.parent.GetComponent<SimpleVList> ().refreshSelectedRender (gameObject);
				}
			}
		} else {
			// With no saved LANG key, no row selects itself; when the saved value differs from
			// this id, a row with id 0 still selects itself.
			if (PlayerPrefs.HasKey ("LANG")) {
				if (PlayerPrefs.GetInt ("LANG") == (data as LangRenderVO).id)
					transform.parent.GetComponent<SimpleVList> ().refreshSelectedRender (gameObject);				
				else if ((data as LangRenderVO).id == 0)					
					transform.parent.GetComponent<SimpleVList> ().refreshSelectedRender (gameObject);				
			} 
		}
	}

	public override void onSelect ()
	{
		base.onSelect ();
		// Keeps the row's toggle in step with list selection.
		this.GetTUI<Toggle> ("choosed").isOn = true;
	}
	
	public override void onDisSelect ()
	{
		base.onDisSelect ();
		this.GetTUI<Toggle> ("choosed").isOn = false;
	}
}
