using System;
using System.Collections.Generic;
using System.Xml.Linq;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The hero and player-profile jobs (#31-#35, #39-#44 of notes/JOBS.md), done as the player does
/// them. Each test sets up the logged-in player's hero on the server and starts the game again, so
/// the client reads it as a login does.
/// </summary>
public class HeroTests
{
	// Hero 2 of startherodata_c; skill 101 (fight, tree 1) and 201 (work) of skill_c; item 24
	// resets fight skills (items_c).
	const int HERO = 2;
	const int FIGHT_SKILL = 101;
	const int RESET_FIGHT_ITEM = 24;

	[Fact]
	public void Job31_RecruitTheHero()
	{
		Game.Boot();
		Player me = Game.Me;
		lock (Game.Server.World)
		{
			me.UserData.hero_info = new DBHeroInfo { prision_pos = new Position() };
		}
		Restart();
		ChooseHeroView view = Game.View<ChooseHeroView>("ChooseHeroView(Clone)");
		view.clickHeroRender(HERO);
		Assert.Equal(HeroDataProxy.instance.getHeroVOByid(HERO).name, view.GetTText("alert/Panel/namePanel/Text").text);
		view.okBtn();
		Game.Until(() => view == null);
		Assert.Equal(HERO, me.Hero.hero_id);
		Assert.Equal(HeroDataProxy.instance.getHeroVOByid(HERO).name, me.Hero.hero_name);
		Assert.Equal("1", GameObject.Find("TopMenuView/Panel/head/lvTxt").GetComponent<Text>().text);
		Assert.True(HeroService.GetInstance.hasEnbaleHero);
	}

	// Gives the logged-in player a free level 1 hero with its tutorials done, and starts again.
	static Player WithHero()
	{
		Game.Boot();
		Player me = Game.Me;
		lock (Game.Server.World)
		{
			me.RecruitHero(HERO, "Hero" + me.Uin);
		}
		Restart();
		return me;
	}

	// The game started again (as the player does) on the same account, with the server's data of
	// it; the new-player tutorials are marked done so that they leave the menus open.
	static void Restart()
	{
		lock (Game.Server.World)
		{
			string guide = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "conf", "conf_newguide_c.xml");
			foreach (XElement step in XDocument.Load(guide).Root.Elements())
			{
				int id = (int)step.Element("newguide_id");
				if ((int)step.Element("newguide_islaststep") == 1 && !Game.Me.BaseInfo.step_list.Contains(id))
				{
					Game.Me.BaseInfo.step_list.Add(id);
				}
			}
		}
		Application.LoadLevel("InitScene");
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt(), 30);
		Game.Frames(0.3);
	}
}
