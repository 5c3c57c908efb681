/*
 * Badge that shows how many alliances have invited the user, rechecking about once a second and
 * hiding itself when there are none.
 */
using UnityEngine;
using UnityEngine.UI;

public class InviteInfoNum : MonoBehaviour
{
	private float _lastTime;
	void Start ()
	{
		refreshView ();
	}
	
	void Update ()
	{ 
		// _lastTime starts at 0, so Update refreshes about once per second.
		if (Time.time - _lastTime >= 1) {
			refreshView();
			_lastTime = Time.time;
		}
	}
	
	
	private void refreshView()
	{
		if (!LoginService.hasInstance)
			return;
		if (LoginService.Instance.loginInfo == null)
			return;
		if (LoginService.Instance.loginInfo.home_user_data.union_user_info == null)
			return;
		int num = LoginService.Instance.loginInfo.home_user_data.union_user_info.invite_union.Count;
		// At zero the text is left as it was; the alpha line hides it.
		if (num > 0) {
			transform.Find ("Text").GetComponent<Text> ().text = num.ToString ();
		} 

		GetComponent<CanvasGroup> ().alpha = num <= 0 ? 0 : 1;
	}
	
}
