using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The scenes' root objects, as notes/START.md infers them from the code, made in place of the scene
/// files. A root is built inactive and switched on when its scene is complete, so, as in Unity, every
/// script's serialized values are set before its Awake. Roots whose parts the game looks up by path are
/// placeholders; roots where the game tests whether a child or component exists (the city and its
/// plots, the cameras, the map objects, the tutorial checker) are plain objects holding just what they need.
/// </summary>
public static class Scenes
{
	static readonly List<GameObject> s_Roots = new List<GameObject>();

	public static void Register()
	{
		Prefabs.Register();
		Scene("InitScene", InitScene);
		Scene("LoginScene", LoginScene);
		Scene("BuildingScene", BuildingScene);
		Scene("BattleScene", BattleScene);
		Scene("WorldScene", WorldScene);
		Scene("LoadLevelScene", () => Ui(typeof(LoadLevelView)));
		Scene("ReconnectingScene", () => Ui(typeof(ReconnectingView)));
	}

	static void Scene(string name, Action build)
	{
		EngineLoop.AddScene(name, () =>
		{
			s_Roots.Clear();
			build();
			foreach (GameObject go in s_Roots)
			{
				go.SetActive(true);
			}
		});
	}

	// The singletons that keep themselves across scenes sit in the first scene; each one's guard
	// destroys the copies a later load of InitScene makes.
	static void InitScene()
	{
		Root("InitApplication", typeof(InitApplication));
		Root("InitLang", typeof(InitLang));
		Root("InitCookie", typeof(InitCookie));
		Root("LoadObbView", typeof(Canvas), typeof(LoadObbView));
		Root("AppStatusManager", typeof(AppStatusManager));
		Root("SoundManager", typeof(SoundManager));
		Root("UnloadUnusedSource", typeof(UnloadUnusedSource));
		Root("DetectIsInBattleScene", typeof(DetectIsInBattleScene));
		Root("ChatSocketConnector", typeof(ChatSocketConnector));
		Root("HandleSpecialServerMsg", typeof(HandleSpecialServerMsg));
		Root("UpdateSourceManager", typeof(UpdateSourceManager));
		Root("UpdateHeroEnergeManager", typeof(UpdateHeroEnergeManager));
		Root("ProgressUpdateManager", typeof(ProgressUpdateManager));
	}

	// NoticePopUpChickUtil has no guard and reads the login data outside LoginScene, so it comes with
	// LoginScene (once a start) rather than InitScene.
	static void LoginScene()
	{
		Ui(typeof(LoginView));
		Root("InitConfig", typeof(InitConfig));
		Root("NoticePopUpChickUtil", typeof(NoticePopUpChickUtil));
	}

	static void BuildingScene()
	{
		Camera cam = MainCamera();
		cam.gameObject.AddComponent<MoveToBuilding>();
		GameObject city = Map("City", TileManagerEnum.CITY, cam, typeof(RestrainBoundaryForBuilding), typeof(MouseListenerForBuilding));
		cam.GetComponent<MoveToBuilding>().restrain = city.GetComponent<RestrainBoundary>();
		// The plots' building prefab; its buildingArea is left empty (the plot sets it), so the part the
		// placeholder made for that field is switched off.
		BaseBuilding building = Resources.Load<GameObject>("BaseBuilding").GetComponent<BaseBuilding>();
		building.gameObject.tag = "building";
		building.transform.Find("buildingArea").gameObject.SetActive(false);
		building.buildingArea = null;
		// Plots 1-40 are free; the buildings that can't be moved (build_c's build_moveable 0, but the
		// stronghold) each have a plot of their own from 41 on, reserved by a FakeBuilding until built.
		int[] fixedBuildings = { 21, 22, 23, 24, 25, 26, 27, 30, 31, 32, 33, 34, 35, 36 };
		for (int placeID = 1; placeID <= 40 + fixedBuildings.Length; placeID++)
		{
			GameObject plot = Part(city, "BuildingArea" + placeID, typeof(PolygonCollider2D), typeof(BuildingArea));
			plot.tag = "buildingArea";
			plot.transform.localPosition = new Vector3((placeID - 1) % 8 * 3f - 10.5f, (placeID - 1) / 8 * 3f, 0f);
			Part(plot, "tile", typeof(SpriteRenderer));
			Part(plot, "indicator");
			BuildingArea area = plot.GetComponent<BuildingArea>();
			area.placeID = placeID;
			area.isOutside = placeID <= 24;
			area.baseBuildingPrefab = building.gameObject;
			if (placeID > 40)
			{
				GameObject fake = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("FakeBuilding"));
				fake.name = "FakeBuilding";
				fake.transform.SetParent(plot.transform, false);
				fake.GetComponent<FakeBuilding>().buildingID = fixedBuildings[placeID - 41];
			}
			// A city monster's plot (conf_citymonster_c) holds the monster; it removes itself once killed.
			if (CityMonsterProxy.instance.getMonsterVOByPos(placeID) != null)
			{
				Part(Part(plot, "monster", typeof(CityMonster)), "ani", typeof(SpriteRenderer), typeof(RuntimeAni));
			}
		}
		GameScene();
		Root("TopMenuView", typeof(TopMenuView));
		GameObject bottom = Root("BottomMenuView", typeof(BottomMenuView));
		Child(bottom, "bottomView/btns/homeBtn", typeof(HomeBtnControler));
		// The alliance button's badge counts what waits in the alliance.
		Child(bottom, "bottomView/btns/unionBtn/aviableNum", typeof(ListenAllianceInvite));
		Root("SCProgressView", typeof(SCProgressView));
		Root("SuggestBaseQuestView", typeof(SuggestBaseQuestView));
		Root("ListenEvent", typeof(ListenEvent));
		QuickHints(true);
		// The tutorial's camera, switched on when a tutorial begins, and its checker, which holds the
		// click mask the tutorial puts over the screen.
		Plain("TutoCamera", typeof(Camera), typeof(TutoCamera)).GetComponent<Camera>().enabled = false;
		Plain("StartTutoChecker", typeof(StartTutoChecker), typeof(ClickMasklPrefab)).GetComponent<ClickMasklPrefab>().prefab = Resources.Load<GameObject>("ui/tuto/ClickMask");
		Root("UpdateCoreEquipmentTimeManager", typeof(UpdateCoreEquipmentTimeManager));
	}

	static void BattleScene()
	{
		Camera cam = MainCamera();
		GameObject world = Map("GlobalWorld", TileManagerEnum.KINGDOM, cam, typeof(GlobalWorld), typeof(MouseListener), typeof(CenterATile),
			typeof(RefreshArmyObjectManager), typeof(ReqMapInfoManager), typeof(RestrainBoundary), typeof(SetTileSize));
		world.tag = "GlobalWorld";
		for (int i = 0; i < 4; i++)
		{
			Part(world, "Kingdom" + i, typeof(TileManager), typeof(ISOObject), typeof(RefreshBgManager), typeof(RefreshISOObjectManager),
				typeof(RefreshMiracleManager))
				.GetComponent<TileManager>().isoCamera = cam;
		}
		Pool("BattleObjectArmy", "BattleObjectBg", "BattleObjectBgForSurvive", "BattleObjectCamp", "BattleObjectCity", "BattleObjectMiracle",
			"BattleObjectMonster", "BattleObjectSource");
		GameScene();
		Root("BattleUI", typeof(BattleUI));
		Root("MoveToTile", typeof(MoveToTile));
		Root("ShowBottomMenuViewWhenStart", typeof(ShowBottomMenuViewWhenStart));
		QuickHints(false);
	}

	static void WorldScene()
	{
		Camera cam = MainCamera();
		Map("World", TileManagerEnum.KINGDOM, cam, typeof(RefreshKingdomManager), typeof(HandleWorldClick), typeof(RestrainBoundary));
		Pool("WorldKingdom", "WorldObjectBg");
		GameScene();
		Root("MoveToK", typeof(MoveToK));
		Root("WorldUI", typeof(WorldUI));
	}

	// A scene's view, and the UI camera every scene after InitScene has (Alert and the menus
	// take their canvas camera from it).
	static void Ui(Type view)
	{
		Root("UICamera", typeof(UICamera));
		Root(view.Name, view);
	}

	// What the city, battle and world scenes share: the UI camera and canvases, the back-key
	// manager, the input blocker and the guards that send a bare start back to InitScene or a
	// dropped connection to ReconnectingScene.
	static void GameScene()
	{
		Root("UICamera", typeof(UICamera));
		Root("EventSystem", typeof(EventSystem));
		Root("GlobalCanvas", typeof(GlobalCanvas));
		Root("BlockCanvas", typeof(Canvas), typeof(BlockCanvas));
		Root("KeyManager", typeof(KeyManager)).tag = "KeyManager";
		Root("SCStatusListener", typeof(SCStatusListener)).tag = "SCStatusListener";
		Root("GoLogin", typeof(GoLogin));
		Root("CheckSocketConnected", typeof(CheckSocketConnected));
	}

	// The quick-hint column and the buttons in it, which hide themselves outside the city.
	static void QuickHints(bool city)
	{
		QuickHintView hints = Root("QuickHintView", typeof(QuickHintView)).GetComponent<QuickHintView>();
		hints.pBuffPanel.AddComponent<BuffPanel>();
		EventPanel events = hints.pEventPanel.AddComponent<EventPanel>();
		events.IconSprite = new Sprite[4];
		for (int i = 0; i < 4; i++)
		{
			events.IconSprite[i] = Resources.Load<Sprite>("EventPanel/IconSprite" + i);
		}
		hints.pGiftPanel.AddComponent<GiftBtn>();
		// The store's offer button, with one icon for each offer look (richargegoods_showimages).
		hints.pShopPanel.AddComponent<ShopPanel>().pIcon = new UnityEngine.UI.Image[] { hints.pShopPanel.transform.Find("pIcon0").GetComponent<UnityEngine.UI.Image>() };
		if (city)
		{
			Child(hints.gameObject, "pShortcutPanel/NoticeBtn", typeof(NoticeBtn));
			Child(hints.gameObject, "pShortcutPanel/PrizeBox", typeof(PrizeBox));
		}
	}

	static Camera MainCamera()
	{
		GameObject go = Plain("Main Camera", typeof(Camera));
		go.tag = "MainCamera";
		return go.GetComponent<Camera>();
	}

	// A map object: its TileManager of the given kind looks through cam, its drag and zoom move cam.
	static GameObject Map(string name, TileManagerEnum type, Camera cam, params Type[] scripts)
	{
		GameObject go = Plain(name, typeof(TileManager), typeof(WorldMoveDamp), typeof(ZoomControler));
		go.GetComponent<TileManager>().type = type;
		go.GetComponent<TileManager>().isoCamera = cam;
		go.GetComponent<WorldMoveDamp>().cam = cam;
		go.GetComponent<ZoomControler>().cam = cam;
		return Add(go, scripts);
	}

	static void Pool(params string[] prefabs)
	{
		ObjectPool pool = Root("ObjectPool", typeof(ObjectPool)).GetComponent<ObjectPool>();
		foreach (string prefab in prefabs)
		{
			pool.prefabs.Add(Resources.Load<GameObject>(prefab));
		}
	}

	static GameObject Root(string name, params Type[] scripts)
	{
		return Made(EngineLoop.Placeholder(name), scripts);
	}

	static GameObject Plain(string name, params Type[] scripts)
	{
		return Made(new GameObject(name), scripts);
	}

	static GameObject Made(GameObject go, Type[] scripts)
	{
		go.SetActive(false);
		s_Roots.Add(go);
		return Add(go, scripts);
	}

	// A part of a placeholder root, at the path the game looks it up by.
	static GameObject Child(GameObject root, string path, params Type[] scripts)
	{
		return Add(root.transform.Find(path).gameObject, scripts);
	}

	// A plain child object.
	static GameObject Part(GameObject parent, string name, params Type[] scripts)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return Add(go, scripts);
	}

	static GameObject Add(GameObject go, Type[] scripts)
	{
		foreach (Type script in scripts)
		{
			go.AddComponent(script);
		}
		return go;
	}
}
