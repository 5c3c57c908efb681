using UnityEngine;
using data;

/// <summary>
/// Bubble over the hack base (building type 30, child "killHeroHint" of BaseBuilding): shown
/// while a captured hero's time is up, so it may be killed (see HackBaseRender). Rechecked when
/// the prison changes.
/// </summary>
public class KillHeroHint : MonoBehaviour
{
	private const int HACK_BASE_TYPE = 30;

	private BuildingVO _data;
	private bool _listening;

	public void setData(BuildingVO vo)
	{
		_data = vo;
		if (!_listening)
		{
			TInstanceWithEventDispatcher<HackBaseService>.GetInstance.AddEventListener(HackBaseService.PRISON_CHANGE, onPrisonChange);
			_listening = true;
		}
		refreshView();
	}

	private void onPrisonChange(TEvent e)
	{
		refreshView();
	}

	private void refreshView()
	{
		bool show = false;
		if (_data != null && _data.advancedVO.type == HACK_BASE_TYPE && LoginService.Instance.loginInfo != null)
		{
			DBPrison prison = LoginService.Instance.loginInfo.home_user_data.prision;
			if (prison != null)
			{
				show = prison.hero_list_.Find(p => LoginService.Instance.serverTime > p.release_time) != null;
			}
		}
		gameObject.SetActive(show);
	}

	void OnDestroy()
	{
		if (_listening && TInstanceWithEventDispatcher<HackBaseService>.HasInstance)
		{
			TInstanceWithEventDispatcher<HackBaseService>.GetInstance.RemoveEventListener(HackBaseService.PRISON_CHANGE, onPrisonChange);
		}
	}
}
