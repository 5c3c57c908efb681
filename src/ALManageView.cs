/*
 * Shows the alliance management screen and decides which management buttons the current player
 * sees. initView stores the previous view and passes the logged-in player's union data to the data
 * setter, which schedules refreshView a moment later. refreshView looks up the player's user_level
 * in that union's member list and enables buttons by that level. Each button handler opens a
 * follow-up view, most of them with this view set as their preView. While open, the view listens
 * for the leader-change event and destroys itself when it fires.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class ALManageView : MonoBehaviour
{	
	private DBUnionData _data;
	
	/// <summary>
	/// Loads the prefab from Resources, instantiates it and returns its ALManageView component;
	/// callers then call initView.
	/// </summary>
	public static ALManageView create()
	{
		GameObject gameObj=Resources.Load<GameObject>("ui/alliance/alliancemanage/ALManageView");
		GameObject instantiateObj=Object.Instantiate(gameObj) as GameObject;
		return instantiateObj.GetComponent<ALManageView>();
	}
	
	void Start () {
		// This listener is removed in OnDestroy, so a leader change while the screen is open
		// closes it through leaderChange.
		ALManageService.instance.addEventListener(ALManageService.AL_LEADER_CHANGE, leaderChange);
		LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@AllianceManage");
	}

	public void initView(GameObject preView = null)
	{
		GetComponent<PreView>().preView = preView;
		data = LoginService.Instance.loginInfo.union_data;
	}

	public DBUnionData data{
		set{
			_data = value;
			// Cancelling first means several assignments in quick succession lead to only one
			// refreshView call, about 0.015 s after the last one.
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);
		}
		get{
			return _data;
		}
	}

	void refreshView()
	{
		// All eight buttons are hidden first, so a lower level than on the previous refresh leaves
		// none of the higher-level buttons showing.
		transform.Find("mask/list/changeDetailsBtn").gameObject.SetActive(false);
		transform.Find("mask/list/changeLeaderBtn").gameObject.SetActive(false);
		transform.Find("mask/list/changePicBtn").gameObject.SetActive(false);
		transform.Find("mask/list/changeNameBtn").gameObject.SetActive(false);
		transform.Find("mask/list/changeAutoJoinBtn").gameObject.SetActive(false);
		transform.Find("mask/list/changeLangBtn").gameObject.SetActive(false);
		transform.Find("mask/list/dissolveBtn").gameObject.SetActive(false);
		transform.Find("mask/list/mangeJoinBtn").gameObject.SetActive(false);

		int userID = LoginService.Instance.userID;
		// Stays 0 when the player's userID is not in user_list, which falls to the default case
		// and keeps every button hidden.
		int level = 0;
		foreach (DBUnionUser item in data.user_list)
		{
			if (item.user_id == userID)
			{
				level = item.user_level;
				break;
			}
		}
		switch (level)
		{
		// Level 4 gets only the details and join-management buttons, level 5 gets all eight, and
		// any other level gets none.
		case 4:
			transform.Find("mask/list/changeDetailsBtn").gameObject.SetActive(true);
			transform.Find("mask/list/mangeJoinBtn").gameObject.SetActive(true);
			break;	
		case 5:
			transform.Find("mask/list/changeDetailsBtn").gameObject.SetActive(true);
			transform.Find("mask/list/changeLeaderBtn").gameObject.SetActive(true);
			transform.Find("mask/list/changePicBtn").gameObject.SetActive(true);
			transform.Find("mask/list/changeNameBtn").gameObject.SetActive(true);
			transform.Find("mask/list/changeAutoJoinBtn").gameObject.SetActive(true);
			transform.Find("mask/list/changeLangBtn").gameObject.SetActive(true);
			transform.Find("mask/list/dissolveBtn").gameObject.SetActive(true);
			transform.Find("mask/list/mangeJoinBtn").gameObject.SetActive(true);
			break;
		default:
			break;
		}
	}

	public void OnChangeUnionNameBtn()
	{
		ALChangeNameView.create();
	}

	public void OnChangeDetailsBtn()
	{
		ALChangeDetailsView.create();
	}

	public void OnChangeUnionPicBtn()
	{
		ALChangeImg1stView.create().GetComponent<PreView>().preView = gameObject;
	}

	public void OnChangeLeaderBtn()
	{
		ALChangeLeaderView.create().GetComponent<PreView>().preView = gameObject;
	}
	
	public void OnChangeAutoJoinBtn()
	{
		ALChangeAutoJoinView.create().GetComponent<PreView>().preView = gameObject;
	}

	public void OnChangeLangBtn()
	{
		ChooseLangView changeLangView = ChooseLangView.create();
		changeLangView.GetComponent<PreView>().preView = gameObject;
		changeLangView.isChangeUnionLang = true;
	}

	public void OnAuthorityBtn()
	{
		ALAuthority1stView.create().GetComponent<PreView>().preView = gameObject;
	}

	public void OnPublicDetialsBtn()
	{
		ALDetailsView.create().initView(LoginService.Instance.loginInfo.union_data.union_id, gameObject);
	}

	public void OnDissolveBtn()
	{
		ALDissolveView.create().initView(gameObject);
	}

	public void OnManageJoinBtn()
	{
		AllianceManageInviteView.create().transform.GetComponent<PreView>().preView = gameObject;
	}

	void leaderChange(TEvent e)
	{
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		ALManageService.instance.removeEventListener(ALManageService.AL_LEADER_CHANGE, leaderChange);
    }
}
