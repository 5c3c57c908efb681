/*
 * Tests that language, sound, building-name, push and quick-hint settings survive a restart, and
 * that the help entries reach their outside services. Each test boots the game, drives the
 * settings views through their own handlers, then calls StartAgain to reload the start scene
 * in-process and wait for the city before asserting on the reloaded state. Shared helpers open the
 * option view, pick a language, move sliders and find the name label, each looking views up by
 * their prefab-clone names.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The settings jobs (#7-#9 of notes/JOBS.md): change the language, adjust the local options, get help.
/// Each change is made as the player makes it, then the game is started again in-process.
/// </summary>
public class SettingsTests
{
	[Fact]
	public void Job7_ChangeLanguageRestartsIntoIt()
	{
		Game.Boot();
		ChooseLang(2);
		// Choosing a language first asks for confirmation, and the saved choice is only checked
		// once Game.Ok accepts it.
		Assert.Equal(LM.getText("com@confirmSwitchLang"), Game.Ok());
		Assert.Equal(2, PlayerPrefs.GetInt("LANG"));
		StartAgain();
		Assert.Equal(2, LM.CURRENT_LANG);
		// The label reads as a caption, a half- or full-width colon, then the language name, so
		// the part after the colon is compared with the name text for language 2.
		Assert.Equal(LM.getText("com@langName2"), OpenOption().GetTText("Panel/Panel_2/Button/langTxt").text.Split(':', '：')[1].Trim());
		// Both the common text table and hero data must come from the newly loaded language after
		// the restart.
		Assert.Equal("领取", LM.getText("com@receive"));
		Assert.Equal("磐石", new HeroDataProxy().getHeroVOByid(1).nickName);
		// Switching back to language 1 leaves the saved preference as it was before the test.
		ChooseLang(1);
		Game.Ok();
		StartAgain();
		Assert.Equal(1, LM.CURRENT_LANG);
	}

	// Each control is set as the player sets it; its prefab binding calls the view's handler.
	[Fact]
	public void Job8_LocalOptionsAreKeptAcrossARestart()
	{
		Game.Boot();
		OptionView option = OpenOption();
		Slide(option.GetTSlider("Panel/Panel_1/Slider"), 0.25f, option.soundSliderValueChange);
		Slide(option.GetTSlider("Panel/Panel_2/Slider"), 0.5f, option.musicSliderValueChange);
		option.GetTUI<Toggle>("Panel/buildNameToggle").isOn = false;
		option.changeBuildingNameVisible();
		Assert.False(NameLabel().activeSelf);

		// The push list is built inside PushManageView, so each row's slider is found by its
		// render path under the list.
		BasicSettingView.create().onPushManage();
		Transform push = Game.View<PushManageView>("PushManageView(Clone)").transform.Find("Panel/Panel_2/mask/list");
		PushManageSlider prize = push.Find("render_6/Slider").GetComponent<PushManageSlider>();
		Slide(prize.GetComponent<Slider>(), 2, () => prize.valueChange((int)PushMessageType.PUSH_SWITCH_PRIZE));
		PushManageSlider battle = push.Find("render_1/Slider").GetComponent<PushManageSlider>();
		Slide(battle.GetComponent<Slider>(), 1, () => battle.valueChange((int)PushMessageType.PUSH_SWITCH_BATTLE));

		QuickHintManageView.Create().InitView();
		QuickHintManageView hints = Game.View<QuickHintManageView>("QuickHintManageView(Clone)");
		Slide(hints.GetTSlider("Panel/Panel_2/Mask/List/Render_4/Slider"), 1, () => hints.OnSliderValueChange(3));

		StartAgain();
		// The sound volume is read back from SoundManager itself as well as from the reopened
		// slider, so both the saved value and its use on load are checked.
		Assert.Equal(0.25f, SoundManager.instance.soundVolumeScale);
		option = OpenOption();
		Assert.Equal(0.25f, option.GetTSlider("Panel/Panel_1/Slider").value);
		Assert.False(option.GetTUI<Toggle>("Panel/buildNameToggle").isOn);
		Assert.False(NameLabel().activeSelf);
		BasicSettingView.create().onPushManage();
		push = Game.View<PushManageView>("PushManageView(Clone)").transform.Find("Panel/Panel_2/mask/list");
		Assert.Equal(2, push.Find("render_6/Slider").GetComponent<Slider>().value);
		Assert.Equal(3, push.Find("render_1/Slider").GetComponent<Slider>().value);
		QuickHintManageView.Create().InitView();
		hints = Game.View<QuickHintManageView>("QuickHintManageView(Clone)");
		Assert.Equal(1, hints.GetTSlider("Panel/Panel_2/Mask/List/Render_4/Slider").value);

		// Turning the toggle back on shows the label again and leaves the saved option on.
		option.GetTUI<Toggle>("Panel/buildNameToggle").isOn = true;
		option.changeBuildingNameVisible();
		Assert.True(NameLabel().activeSelf);
	}

	[Fact]
	public void Job9_HelpOpensTheFaqAndThePages()
	{
		Game.Boot();
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// The help actions write tagged lines to the console, so stdout is captured here and
		// checked after the calls.
		Console.SetOut(log);
		try
		{
			BasicSettingView settings = BasicSettingView.create();
			settings.onFeedback();
			settings.onGameInfo();
			settings.onAccountMange();
			Game.View<AccountRegAndLogin>("AccountView(Clone)/AccountRegAndLogin").login();
			Game.Ok();
			Game.View<AccountLoginView>("AccountView(Clone)/AccountLoginView").forgetPwd();
		}
		finally
		{
			// Restoring in finally keeps later tests writing to the real console even if a view
			// call throws.
			Console.SetOut(console);
		}
		Assert.Contains("[Helpshift] FAQ", log.ToString());
		Assert.Contains("[OpenURL] " + GameConfig.support_url, log.ToString());
		Assert.Contains("[OpenURL] " + GameConfig.regain_pwd_url, log.ToString());
	}

	static void Slide(Slider slider, float value, Action changed)
	{
		// The value is set before the handler runs so the handler reads the new value.
		slider.value = value;
		changed();
	}

	// The stronghold's name label in the city.
	static GameObject NameLabel()
	{
		// Finds the label through the building's canvas delegate view, not by a scene-wide search.
		return Game.Plot(25).building.transform.Find("Canvas").GetComponent<GlobalCanvasDelegate>().view.transform.Find("namePanel").gameObject;
	}

	static void ChooseLang(int langID)
	{
		OpenOption().changeLangBtn();
		ChooseLangView choose = Game.View<ChooseLangView>("ChooseLangView(Clone)");
		SimpleVList list = choose.transform.Find("mask/list").GetComponent<SimpleVList>();
		// Renders are created after the view opens, so this waits for the list before reading it;
		// one more frame then passes before the loop.
		Game.Until(() => list.getRenderNum() > 0);
		EngineLoop.Frame();
		for (int i = 0; i < list.getRenderNum(); i++)
		{
			if (((LangRenderVO)list.getRender(i).GetComponent<ARender>().data).id == langID)
			{
				// The click is sent with null event data, and every render whose data id matches
				// is clicked.
				list.getRender(i).GetComponent<ARender>().OnPointerClick(null);
			}
		}
		choose.onClose();
	}

	static OptionView OpenOption()
	{
		BasicSettingView.create().onOption();
		return Game.View<OptionView>("OptionView(Clone)");
	}

	// The game quit; it is started again on the same saved settings.
	static void StartAgain()
	{
		// The game quits to start again, so the new process reads the conf texts anew.
		typeof(LM).Assembly.GetType("LMForConf").GetMethod("reset").Invoke(null, null);
		Application.LoadLevel("InitScene");
		// Waits for the city scene to unload first, so the next wait cannot pass on the old city.
		Game.Until(() => Application.loadedLevelName != "BuildingScene");
		Game.Until(Game.CityBuilt, 30);
	}
}
