using System.Collections.Generic;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The alliance jobs (#63-#73 of notes/JOBS.md), done as the player does them. Each test first brings
/// the guest out of any alliance through the game's own leave job; other players and their
/// alliances are made through the server's world.
/// </summary>
public class AllianceTests
{
	[Fact]
	public void Job63_CreateAnAlliance()
	{
		Guildless();
		bool first = !LoginService.Instance.haveUnionBefore;
		OpenAlliance();
		if (first)
		{
			Game.View<JoinUnionHintView>("JoinUnionHintView(Clone)").onJoin();
		}
		AllianceCreateView create = Game.View<AllianceCreateView>("AllianceCreateAndJoinView(Clone)/AllianceCreateView");
		string name = "Wolves" + Game.Me.Uin;
		string tag = "W" + (Game.Me.Uin % 100).ToString("00");
		InputField nameInput = create.GetTInputField("mask/Panel/list/namePanel/InputField");
		nameInput.text = "Wol";
		create.onNameEnter();
		Assert.True(create.transform.Find("mask/Panel/list/namePanel/status").gameObject.activeSelf);
		Assert.Equal(create.badImg, create.GetTImage("mask/Panel/list/namePanel/status").sprite);
		nameInput.text = "Wolves pack";
		create.onNameEnter();
		Assert.Equal(LM.getText("com@nameInvalideHint"), Game.Ok());
		nameInput.text = name;
		create.onNameEnter();
		create.GetTInputField("mask/Panel/list/nickPanel/InputField").text = tag;
		create.onNickEnter();
		Button finish = create.GetTButton("mask/Panel/list/finishPanel/Button");
		Game.Until(() => finish.interactable);
		Assert.Equal(create.goodImg, create.GetTImage("mask/Panel/list/namePanel/status").sprite);

		create.onChooseIcon();
		ChooseAllianceIconView icons = Rows<ChooseAllianceIconView, SimpleVList>("ChooseAllianceIconView(Clone)", "mask/list", "AllianceIconRender");
		Pick(icons, "mask/list", 3);
		icons.onClose();
		create.onChooseLang();
		ChooseLangView langs = Rows<ChooseLangView, SimpleVList>("ChooseLangView(Clone)", "mask/list", "LangRender");
		Pick(langs, "mask/list", 2);
		langs.onClose();
		Assert.Equal(LM.getText("com@langName2"), create.GetTText("mask/Panel/list/langPanel/Text").text);
		create.done();

		if (first)
		{
			Assert.StartsWith(LM.getText("com@awardCash:", ParamConfProxy.instance.GetIntParam("add_alliance_cash")), Game.Hint());
		}
		Assert.Equal(LM.getText("com@createdAlliance", name), Game.Ok());
		DBUnionData union = Game.Server.World.FindAlliance(Game.Me.UnionId);
		Assert.Equal(name, union.union_name);
		Assert.Equal(tag, union.union_nick);
		Assert.Equal(3, union.union_pic);
		Assert.Equal(2, union.word);
		Assert.Equal(Game.Me.Uin, union.union_boss);
		Assert.Null(GameObject.Find("AllianceCreateAndJoinView(Clone)"));
		AllianceMainView main = Game.View<AllianceMainView>("AllianceMainView(Clone)");
		Assert.Equal("(" + tag + ")" + name, main.GetTText("Panel/Panel_Top/Text_Name").text);
		Assert.Empty(Game.Exceptions);
	}

	// Brings the guest out of any alliance through the game's own leave job (#67), then closes
	// every view.
	static void Guildless()
	{
		Game.Boot();
		Game.Exceptions.Clear();
		if (LoginService.Instance.loginInfo.union_data != null)
		{
			if (LoginService.Instance.loginInfo.union_data.union_boss == LoginService.Instance.userID)
			{
				ALManageService.instance.reqCancelUnion();
			}
			else
			{
				ALManageService.instance.reqQuitUnion();
			}
			Game.Until(() => LoginService.Instance.loginInfo.union_data == null);
		}
		Assert.Equal(0, Game.Me.UnionId);
		new DestroyAllPopupViewsCommand().excute(null);
		Game.Frames(0.2);
	}

	// The alliance button of the bottom menu.
	static void OpenAlliance()
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onAlliance();
		EngineLoop.Frame();
	}

	// Opens a view whose list rows come from a prefab: the list at path gets its list script and
	// the row prefab (what the view's prefab holds in Unity) before the view's Start fills it.
	static T Rows<T, TList>(string view, string path, string render) where T : Component where TList : SimpleVList
	{
		GameObject go = GameObject.Find(view);
		Transform list = go.transform.Find(path);
		TList rows = list.GetComponent<TList>() ?? list.gameObject.AddComponent<TList>();
		rows.renderPrefab = Resources.Load<GameObject>("ui/alliance/" + render);
		T t = go.GetComponent<T>();
		Game.Frames(0.1);
		return t;
	}

	// Clicks the row of the list at path that holds data (as the player taps it).
	static void Pick(Component view, string path, object data)
	{
		foreach (ARender row in view.transform.Find(path).GetComponentsInChildren<ARender>())
		{
			if (row.data.Equals(data) || (row.data is LangRenderVO && ((LangRenderVO)row.data).id.Equals(data)))
			{
				row.OnPointerClick(null);
				return;
			}
		}
		Assert.Fail("no row for " + data);
	}
}
