/*
 * Opens the detail panel that matches a building's config type. Types held in ParamConfProxy
 * (barracks, hospital, defence, market, equipment workshop, radar) are checked first, then a fixed
 * switch of type numbers. param only decides which panel opens; every panel receives
 * BuildingSession.instance.selectedBuildingVO. The market, type 26 and type 27 need the player to
 * be in an alliance, otherwise an alert is shown. Unknown types show a not-ready hint.
 */
using System;

public class ShowSpecifiedBuildingViewCommand : ACommand
{
	public ShowSpecifiedBuildingViewCommand()
	{}

	public override void excute(System.Object param = null)
	{
		BuildingVO mVo = param as BuildingVO;

		//1兵站
		if(mVo.advancedVO.type == int.Parse(ParamConfProxy.instance.getParam("barracks_class")))
		{
			// These config checks come before the switch. If a configured class equals one of the
			// case numbers below, the configured panel is the one that opens.
			MilitaryFactoriesView.Create().InitView(BuildingSession.instance.selectedBuildingVO, null);
		}
		//2医院
		else if(mVo.advancedVO.type == int.Parse(ParamConfProxy.instance.getParam("hospital_class")))
		{
			RepairCenterView.Create().InitView(BuildingSession.instance.selectedBuildingVO, null);
		}
		//3防守
		else if(mVo.advancedVO.type == int.Parse(ParamConfProxy.instance.getParam("defence_class")))
		{
			DefenceSystemView.Create().InitView(BuildingSession.instance.selectedBuildingVO, null);
		}
		//4市场
		else if(mVo.advancedVO.type == int.Parse(ParamConfProxy.instance.getParam("market_class")))
		{
			// Without union_data, only an alert is shown and no panel opens.
			if(LoginService.Instance.loginInfo.union_data == null)
			{
				Alert.Show(null,LM.getText("com@youNeedAlliance"));
			}
			else
			{
				MarketView.Create().InitView(BuildingSession.instance.selectedBuildingVO, null);
			}
		}
		//5兵械
		else if(mVo.advancedVO.type == int.Parse(ParamConfProxy.instance.getParam("equipworkshop_class")))
		{
			ForgeMainView.Create().InitView(BuildingSession.instance.selectedBuildingVO, null);
		}
		//6雷达
		else if(mVo.advancedVO.type == ParamConfProxy.instance.GetIntParam("radar_class"))
		{
			RadarView.Create().InitView(BuildingSession.instance.selectedBuildingVO, null);
		}
		else
		{
			//1农田，2采石场，3矿场，4伐木场，5仓库，6学院，7城主府,8档案馆
			switch(mVo.advancedVO.type)
			{
			// Fixed type numbers for panels that take their building through the data property.
			// Type 33 instead uses initView.
			case 12:
				FarmView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 13:
				LoggingCampView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 14:
				QuarryView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 15:
				MineView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 16:
				VillaView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 23:
				StorehouseView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 21:
				AcademyView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 1:
				StrongholdView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 35: //档案馆
				ArchivesView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 26: //大使馆
				if(LoginService.Instance.loginInfo.union_data == null)
				{
					Alert.Show(null,LM.getText("com@youNeedAlliance"));
				}
				else
				{
					EmbassyView.create().data = BuildingSession.instance.selectedBuildingVO;
				}
				break;
			case 27: //作战指挥中心
				if(LoginService.Instance.loginInfo.union_data == null)
				{
					Alert.Show(null,LM.getText("com@youNeedAlliance"));
				}
				else
				{
					CDCView.create().data = BuildingSession.instance.selectedBuildingVO;
				}
				break;
			case 32: //超级武器
				SuperWeaponView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 30: //骇入基地
				HackBaseFirstView.create().data= BuildingSession.instance.selectedBuildingVO;
				break;
			case 31://DataCenter
				DataCenterView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			case 33://FundBuilding
				// Passes the selected building and null to initView, like the config-driven panels
				// above.
				FundBuildingView.create().initView(BuildingSession.instance.selectedBuildingVO, null);
				break;
			case 25://InfoCenter
				InfoCenterView.create().data = BuildingSession.instance.selectedBuildingVO;
				break;
			default:
				// Any type not listed falls through to a not-ready hint.
				GameHint.show(LM.getText("com@fucNotReady"));
				break;
			}
		}
	}
}
