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
	const int FIGHT_TREE = 1;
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

	[Fact]
	public void Job32_ReviveTheDeadHero()
	{
		Player me = WithHero(p =>
		{
			p.SetHeroStatus(Player.HERO_DEAD, null);
			p.Hero.hero_exp = 4200;
		});
		int cash = me.BaseInfo.cash;
		HeroPropertyView view = OpenHero();
		Assert.True(view.transform.Find("Panel/bottomPanel/noHeroPanel").gameObject.activeSelf);
		view.reviveHero();
		Assert.Equal(LM.getText("com@reviveHeroNeedCash") + 10, Game.Ok());
		Game.Until(() => me.Hero.status == Player.HERO_FREE);
		Assert.Equal(cash - 10, me.BaseInfo.cash);
		Game.Frames(0.2);
		Assert.True(view.transform.Find("Panel/bottomPanel/haveHeroPanel").gameObject.activeSelf);
		Assert.False(view.transform.Find("Panel/bottomPanel/noHeroPanel").gameObject.activeSelf);
		Assert.Equal(cash - 10, LoginService.Instance.loginInfo.home_user_data.base_info.cash);
	}

	// The skill tree's node opens the learn dialog of its tree (HeroTreeRender.onClickRender).
	[Fact]
	public void Job34_LearnAHeroSkill()
	{
		Player me = WithHero();
		OpenHero().heroSkillBtn();
		HeroSkillTreeView tree = Game.View<HeroSkillTreeView>("HeroSkillTreeView(Clone)");
		Assert.Equal(LM.getText("com@heroSkill_fight:", 1), tree.GetTText("top/pointTxt").text);
		ConfirmLearnView learn = ConfirmLearnView.create();
		learn.type = FIGHT_TREE;
		EngineLoop.Frame();
		learn.research();
		Game.Until(() => me.Hero.fight_use_skill == 1);
		Game.Frames(0.1);
		Assert.Equal(FIGHT_SKILL, me.Hero.id_list[0].id);
		Assert.True(HeroSkillTreeService.instance.getTecFinished(FIGHT_SKILL));
		Assert.Equal(LM.getText("com@heroSkill_fight:", 0), tree.GetTText("top/pointTxt").text);
		learn.research();
		Assert.Equal(LM.getText("com@NoHeroFightPoint"), Game.Ok());
		Assert.Single(me.Hero.id_list);
	}

	[Fact]
	public void Job35_ResetHeroSkillPoints()
	{
		Player me = WithHero(p => p.LearnSkill(FIGHT_SKILL));
		Game.Server.Grant(me.Uin, new Cost(), RESET_FIGHT_ITEM, 1);
		OpenHero().heroSkillBtn();
		HeroSkillTreeView tree = Game.View<HeroSkillTreeView>("HeroSkillTreeView(Clone)");
		tree.resetSkills(2);
		Assert.Equal(LM.getText("com@noSkillToReset"), Game.Ok());
		tree.resetSkills(1);
		Game.View<UseSingleItemView>("UseSingleItemView(Clone)").onClick();
		Game.Until(() => me.Hero.fight_use_skill == 0);
		Game.Frames(0.1);
		Assert.Empty(me.Hero.id_list);
		Assert.Equal(0, me.ItemCount(RESET_FIGHT_ITEM));
		Assert.False(HeroSkillTreeService.instance.getTecFinished(FIGHT_SKILL));
		Assert.Equal(LM.getText("com@heroSkill_fight:", 1), tree.GetTText("top/pointTxt").text);
	}

	// Opens the hero's screen from the top bar, as the player does.
	static HeroPropertyView OpenHero()
	{
		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnHeroBtnClick();
		HeroPropertyView view = Game.View<HeroPropertyView>("HeroPropertyView(Clone)");
		Game.Frames(0.1);
		return view;
	}

	// Gives the logged-in player a free level 1 hero, changed by setup, and starts again.
	static Player WithHero(Action<Player> setup = null)
	{
		Game.Boot();
		Player me = Game.Me;
		lock (Game.Server.World)
		{
			me.RecruitHero(HERO, "Hero" + me.Uin);
			if (setup != null)
			{
				setup(me);
			}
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
