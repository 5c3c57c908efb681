using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Run when the award view of a city-monster kill, or the hero level-up view that may follow it,
/// closes. When the last kill opened the next zone of the city (the next monster group, see
/// CityMonsterService.getGroupUnlocked), it announces that zone once per player with
/// ON_NEW_ZONE_UNLOCKED and guides the camera to a monster of it.
/// </summary>
public class UnlockNewZoneCommand : ACommand
{
	public override void excute(object param = null)
	{
		if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null)
		{
			return;
		}
		data.InsideMosterData info = LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info;
		if (info == null || info.clear_pos.Count == 0)
		{
			return;
		}
		CityMonsterVO last = CityMonsterProxy.instance.getMonsterVOByPos(info.clear_pos[info.clear_pos.Count - 1]);
		if (last == null)
		{
			return;
		}
		int group = last.group + 1;
		List<CityMonsterVO> list = CityMonsterProxy.instance.getListByGroup(group);
		if (list.Count == 0 || !CityMonsterService.instance.getGroupUnlocked(group))
		{
			return;
		}

		// The highest zone announced so far is kept per player, so it is announced only once.
		string key = "unlockedZone" + LoginService.Instance.userID;
		if (PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) >= group)
		{
			return;
		}
		PlayerPrefs.SetInt(key, group);

		CityMonsterService.instance.dispatchEvent(CityMonsterService.ON_NEW_ZONE_UNLOCKED, group);
		new GoTargetCityMonsterCommand().excute(list[0].pos);
	}
}
