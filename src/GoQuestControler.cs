/*
 * Carries out a suggested quest's shortcut. create attaches a controller holding the quest. Start
 * then opens the pack or a map introduction, or else moves to BuildingScene before go jumps to the
 * target building, tech tree or build area. The object destroys itself once done; when a scene
 * load is needed, it survives the load and OnLevelWasLoaded calls go.
 */
using System;
using UnityEngine;

public class GoQuestControler : MonoBehaviour
{
    private BaseQuestVO m_pSuggestBaseQuesVO;
    public static void create(BaseQuestVO vo)
    {
        GameObject gameObject = new GameObject();
        gameObject.name = "GoQuestControler";
        // The quest is assigned right after AddComponent and before Start runs, so Start sees it.
        gameObject.AddComponent<GoQuestControler>().m_pSuggestBaseQuesVO = vo;
    }

    private void Start()
    {
        if (this.m_pSuggestBaseQuesVO == null)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        // Checks run in priority order: pack first, then battle map, then building-scene targets.
        if (this.m_pSuggestBaseQuesVO.canOpenPack)
        {
            new DestroyAllPopupViewsCommand().excute(null);
            PackView packView = PackView.Create();
            packView.InitView(1, null);
            // nFunc 23 scrolls the pack to item 5; any other value scrolls to item 6.
            int index = (this.m_pSuggestBaseQuesVO.nFunc == 23) ? 5 : 6;
            packView.GetComponent<ScrollToSpecialItem>().setTargetItem(index);
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        if (this.m_pSuggestBaseQuesVO.canGoBattle)
        {
            new DestroyAllPopupViewsCommand().excute(null);
            // Each of nFunc 21, 22 and 5 opens its own map introduction; any other value only
            // closes the popups.
            if (this.m_pSuggestBaseQuesVO.nFunc == 21)
            {
                MapIntroductionView.create().initview(MapIntroductionType.MONSTER);
            }
            if (this.m_pSuggestBaseQuesVO.nFunc == 22)
            {
                MapIntroductionView.create().initview(MapIntroductionType.GATHER);
            }
            if (this.m_pSuggestBaseQuesVO.nFunc == 5)
            {
                MapIntroductionView.create().initview(MapIntroductionType.FIGHT);
            }
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        if (Application.loadedLevelName != "BuildingScene")
        {
            // The controller is kept across the scene load so OnLevelWasLoaded can finish the job.
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
            if (this.m_pSuggestBaseQuesVO.canOpenTec)
            {
                // A tech building is type 21 with status neither 2 nor 3; if one exists, go runs
                // at once without loading the scene.
                BuildingVO buildingVO = BuildingService.instance.getBuildingList().Find((BuildingVO p) => p.baseInfo.status != 2 && p.baseInfo.status != 3 && p.advancedVO.type == 21);
                if (buildingVO != null)
                {
                    this.go();
                }
                else
                {
                    LoadLevelView.show("BuildingScene");
                }
            }
            else
            {
                LoadLevelView.show("BuildingScene");
            }
            return;
        }
        this.go();
    }

    private void go()
    {
        // Follows the same priority as Start: city monster, then tech, new building, existing
        // building, then nothing. Every branch destroys the controller.
        if (this.m_pSuggestBaseQuesVO.canFightCityMonster)
        {
            GoTargetCityMonsterCommand goTargetCityMonsterCommand = new GoTargetCityMonsterCommand();
            goTargetCityMonsterCommand.excute(this.m_pSuggestBaseQuesVO.targetBuildArea);
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        if (this.m_pSuggestBaseQuesVO.canOpenTec)
        {
            BuildingVO buildingVO = BuildingService.instance.getBuildingList().Find((BuildingVO p) => p.baseInfo.status != 2 && p.baseInfo.status != 3 && p.advancedVO.type == 21);
            if (buildingVO != null)
            {
                TecTreeView.create(TecConfProxy.instance.getTecAdvancedVOByID(this.m_pSuggestBaseQuesVO.nResID).kind);
            }
            else
            {
                // With no usable tech building, the camera goes to building type 21 instead.
                GoTargetBuildingCommand goTargetBuildingCommand = new GoTargetBuildingCommand();
                goTargetBuildingCommand.excute(21, 0);
            }
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        if (this.m_pSuggestBaseQuesVO.newBuildID != 0)
        {
            // Looks for a base building of the wanted type in status 2. If one is found, go to it
            // at level 1; otherwise go to its build area.
            data.BuildingBaseInfo buildingBaseInfo = BuildingService.instance.getBaseBuildings().Find((data.BuildingBaseInfo p) => p.status == 2 && p.type == this.m_pSuggestBaseQuesVO.newBuildID);
            if (buildingBaseInfo != null)
            {
                GoTargetBuildingCommand goTargetBuildingCommand2 = new GoTargetBuildingCommand();
                goTargetBuildingCommand2.excute(BuildConfProxy.instance.getBuildAdvancedVOByID(buildingBaseInfo.type).type, 1);
            }
            else
            {
                GoBuildingAreaCommand goBuildingAreaCommand = new GoBuildingAreaCommand();
                goBuildingAreaCommand.excute(this.m_pSuggestBaseQuesVO.newBuildID, this.m_pSuggestBaseQuesVO.targetBuildArea, true);
            }
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        if (this.m_pSuggestBaseQuesVO.targetBuildType != 0)
        {
            GoTargetBuildingCommand goTargetBuildingCommand3 = new GoTargetBuildingCommand();
            goTargetBuildingCommand3.excute(this.m_pSuggestBaseQuesVO.targetBuildType, this.m_pSuggestBaseQuesVO.targetBuildLevel);
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "BuildingScene")
        {
            // A mouse button still held when BuildingScene loads cancels the shortcut; otherwise
            // go runs after 0.65 s.
            if (Input.GetMouseButton(0))
            {
                UnityEngine.Object.Destroy(base.gameObject);
                return;
            }
            base.Invoke("go", 0.65f);
        }
    }

}
