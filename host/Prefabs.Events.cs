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
		Cells("ui/notice/ShowAwardListView", "Panel/Mask/List", typeof(AwardInfoRender));
		Cells("ui/notice/NoticePopUpView", "Panel/Mask/List", typeof(NoticePopUpRender));
		// The login gift's icon in each language, and its three award slots.
		EngineLoop.AddPrefab("ui/notice/NoticePopUpView", prefab =>
		{
			prefab.GetComponent<NoticePopUpView>().pSprites = new[] { Resources.Load<Sprite>("en"), Resources.Load<Sprite>("zh"), Resources.Load<Sprite>("ar") };
			Transform slots = prefab.transform.Find("Panel/Panel_Gift/Panel");
			for (int i = 1; i <= 3; i++)
			{
				slots.Find("Award" + i).gameObject.AddComponent<AwardInfoRender>();
			}
		});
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
