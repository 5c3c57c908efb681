using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Reinforcing an alliance member's city (#82 of notes/JOBS.md), done as the player does it: the
/// player and a member share an alliance in the server's world, which the game reads as it logs in
/// again.
/// </summary>
public class ReinforceTests
{
	const int SOLDIER = 1;
	// A level-1 Embassy (build_c 26, embassy_c room 1000) on its own plot (host/Scenes.cs).
	const int EMBASSY = 26;
	const int EMBASSY_PLOT = 46;

	// From the alliance's reinforcement list the player picks the member: refused while its city
	// has no Embassy; with one, the troops chosen march there (a second army to the city, from its
	// panel on the world map, is refused meanwhile) and on arrival stand in the member's Embassy.
	[Fact]
	public void Job82_ReinforceAMembersCity()
	{
		Game.Boot();
		World world = Game.Server.World;
		Player me = Game.Me;
		Player member;
		DBUnionData union;
		lock (world)
		{
			member = world.FindPlayer("reinforce-member82") ?? world.CreatePlayer("reinforce-member82", "", 0);
			member.BaseInfo.city_position.x = StartingCity.CITY_X + 5;
			member.BaseInfo.city_position.y = StartingCity.CITY_Y;
			union = world.FindAlliance(me.UnionId) ?? world.CreateAlliance(me, "Reinforce" + me.Uin, "F" + me.Uin % 100);
			if (world.FindMember(union, member.Uin) == null)
			{
				world.AddMember(union, member);
			}
			me.UserData.army_info.army.Clear();
			me.UserData.army_info.out_army.Clear();
			me.AddTroops(SOLDIER, 200);
			// No peace shield (buff 1), which a reinforcement would end after a question.
			me.UserData.buff_info.item_buff.RemoveAll(b => b.buff_id == 1);
		}
		CityTests.Reconnect();
		Game.Exceptions.Clear();

		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onAlliance();
		Game.View<AllianceMainView>("AllianceMainView(Clone)").OnReinforceBtnClick();
		AllianceReinforceView members = Game.View<AllianceReinforceView>("AllianceReinforceView(Clone)");
		AllianceReinforceRender row = null;
		Game.Until(() => (row = System.Array.Find(members.transform.Find("mask/content/list5").GetComponentsInChildren<AllianceReinforceRender>(), r => r.data != null && ((DBUnionUser)r.data).user_id == member.Uin)) != null);
		row.onReinforce();
		Assert.Equal(LM.getText("com@AllianceHasNoEmbass"), Game.Ok());
		Assert.Null(GameObject.Find("ReinforceConfirmView(Clone)"));

		lock (world)
		{
			member.UserData.building_info.building_list.Add(new BuildingBaseInfo { inst = ++member.UserData.building_info.base_inst, type = EMBASSY, level = 1, pos = EMBASSY_PLOT });
		}
		row.onReinforce();
		ReinforceConfirmView confirm = Game.View<ReinforceConfirmView>("ReinforceConfirmView(Clone)");
		Text room = confirm.GetTText("Panel/numTxt");
		Game.Until(() => room.text == "0/1000");
		confirm.confirmReinforce();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		BattleTroopSession.instance.updateTroop(0, SOLDIER, 150);
		EngineLoop.Frame();
		troops.go();
		ArmyInfo march = null;
		Game.Until(() => (march = LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Find(a => a.show_info.type == 4)) != null);
		Assert.Equal(member.BaseInfo.city_position.x, march.show_info.target.x);
		Assert.Equal(150, march.army_desc[0].soldier_num);

		BattleCityView.create().data = new MapCityNode { id = member.Uin, name = member.BaseInfo.user_name, position = member.BaseInfo.city_position };
		Game.View<BattleCityView>("BattleCityView(Clone)").reinforce();
		Assert.Equal(LM.getText("com@canOnlySendOneReinforce"), Game.Ok());
		Object.Destroy(GameObject.Find("BattleCityView(Clone)"));

		Game.Until(() => member.UserData.friend_army.friend_army.Count == 1);
		Assert.Equal(me.Uin, member.UserData.friend_army.friend_army[0].uin);
		Assert.Equal(150, member.UserData.friend_army.friend_army[0].army_list[0].soldier_num);
		Assert.Equal(50, me.UserData.army_info.army[0].soldier_num);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);

		// A member's army arriving in the player's Embassy is told to the player.
		lock (world)
		{
			me.UserData.building_info.building_list.Add(new BuildingBaseInfo { inst = ++me.UserData.building_info.base_inst, type = EMBASSY, level = 1, pos = EMBASSY_PLOT });
			member.AddTroops(SOLDIER, 10);
		}
		CmdReqUnionArmyHelp help = new CmdReqUnionArmyHelp { behelp_user = me.Uin, target_pos = me.BaseInfo.city_position };
		help.army_list.Add(new ArmyDesc { soldier_type = SOLDIER, soldier_num = 10 });
		AllianceTests.As(member.Uin, new CsInfo { cmd = CmdID.ReqUnionArmyHelp, req_union_army_help = help });
		Assert.Equal(LM.getText("com@allianceArrive", member.BaseInfo.user_name), Game.Hint());
		Assert.Equal(member.Uin, me.UserData.friend_army.friend_army[0].uin);
		Object.Destroy(GameObject.Find("AllianceReinforceView(Clone)"));
		Object.Destroy(GameObject.Find("AllianceMainView(Clone)"));
		Assert.Empty(Game.Exceptions);
		lock (world)
		{
			world.DisbandAlliance(union);
		}
	}
}
