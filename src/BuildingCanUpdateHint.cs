using UnityEngine;

/// <summary>
/// "Can upgrade" arrow on a city building (on the BaseBuilding object, arrow in its child
/// "canUpdateHint"): shown while the building is idle (status 0), has a next level and that level's
/// needs (resources, buildings, research, item) are all met. Rechecked when resources change.
/// </summary>
public class BuildingCanUpdateHint : MonoBehaviour
{
	private BuildingVO _data;
	private bool _listening;

	public BuildingVO data
	{
		set
		{
			_data = value;
			if (!_listening)
			{
				LoginService.Instance.addEventListener(LoginService.ON_SOURCE_UPDATE, onSourceUpdate);
				_listening = true;
			}
			refreshView();
		}
	}

	private void onSourceUpdate(TEvent e)
	{
		refreshView();
	}

	private void refreshView()
	{
		bool show = false;
		if (_data != null && _data.baseInfo != null && _data.baseInfo.status == 0 && _data.advancedVO.nextLevelBuildingID != 0)
		{
			BuildAdvancedVO next = BuildConfProxy.instance.getBuildAdvancedVOByID(_data.advancedVO.nextLevelBuildingID);
			show = next != null && next.fillAll;
		}
		transform.Find("canUpdateHint").gameObject.SetActive(show);
	}

	void OnDestroy()
	{
		if (_listening && LoginService.hasInstance)
		{
			LoginService.Instance.removeEventListener(LoginService.ON_SOURCE_UPDATE, onSourceUpdate);
		}
	}
}
