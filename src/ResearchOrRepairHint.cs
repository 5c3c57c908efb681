using UnityEngine;
using data;

/// <summary>
/// Bubble over a city building (child "researchOrRepairHint" of BaseBuilding): shown over the
/// research office while a research is running and over the hospital (repair centre) while a
/// repair is running. Rechecked on every progress update.
/// </summary>
public class ResearchOrRepairHint : MonoBehaviour
{
	private BuildingVO _data;
	private bool _listening;

	public void setData(BuildingVO vo)
	{
		_data = vo;
		if (!_listening)
		{
			// Added here rather than in Start, since the hint may be hidden before it ever starts.
			ProgressService.instance.addEventListener(ProgressService.ON_PROGRESS_UPDATE, onProgressUpdate);
			_listening = true;
		}
		refreshView();
	}

	private void onProgressUpdate(TEvent e)
	{
		refreshView();
	}

	private void refreshView()
	{
		bool show = false;
		if (_data != null)
		{
			if (_data.advancedVO.type == ParamConfProxy.instance.GetIntParam("researchoffice_class"))
			{
				show = hasProgress(ProgressType.ReseacheProgress);
			}
			else if (_data.advancedVO.type == ParamConfProxy.instance.GetIntParam("hospital_class"))
			{
				show = hasProgress(ProgressType.RepairProgrss);
			}
		}
		gameObject.SetActive(show);
	}

	private bool hasProgress(ProgressType type)
	{
		return ProgressService.instance.getProgressList().Find(p => p.type == type) != null;
	}

	void OnDestroy()
	{
		if (_listening && ProgressService.hasInstance())
		{
			ProgressService.instance.removeEventListener(ProgressService.ON_PROGRESS_UPDATE, onProgressUpdate);
		}
	}
}
