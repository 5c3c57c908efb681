using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lists and sliders of the settings, event, ranking and notice views.
/// </summary>
public static partial class Prefabs
{
	static partial void events()
	{
		Cells("ui/alliance/ChooseLangView", "mask/list", typeof(LangRender));
		// A push category's slider runs from 1 (off) to 3 (sound and vibration), as LocalNotificationVO reads it.
		EngineLoop.AddPrefab("ui/setting/PushManageView", prefab =>
		{
			foreach (int row in System.Enum.GetValues(typeof(PushMessageType)))
			{
				Slider slider = prefab.transform.Find("Panel/Panel_2/mask/list/render_" + row + "/Slider").GetComponent<Slider>();
				slider.minValue = 1;
				slider.maxValue = 3;
			}
		});
	}
}
