using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tests' boot: the server stand-in in-process, the game started as host/ starts it (same settings,
/// same scenes), run until the guest's city stands. The engine's world is static, so it boots once and
/// the tests carry on from one another.
/// </summary>
public static class Game
{
	public static GameServer.Server Server;
	public static string DataPath;
	public static readonly List<string> Exceptions = new List<string>();

	public static void Boot()
	{
		if (Server != null)
		{
			CloseLeftovers();
			return;
		}
		GameServer.Server server = new GameServer.Server(httpPort: 0);
		server.Start();
		DataPath = Directory.CreateTempSubdirectory("game-tests-").FullName;
		Application.persistentDataPath = DataPath;
		PlayerPrefs.SetString("IP", "127.0.0.1");
		PlayerPrefs.SetString("CHAT_IP", "127.0.0.1");
		GameConfig.SOURCE_URL = server.SourceUrl;
		Assets.Scripts.translate.AdmAuthentication.DatamarketAccessUri = server.SourceUrl + "translator/token";
		TranslateManager.Detect_URL = server.SourceUrl + "translator/Detect";
		TranslateManager.Translate_URL = server.SourceUrl + "translator/Translate";
		Application.RegisterLogCallback((condition, stack, type) =>
		{
			if (type == LogType.Exception)
			{
				Exceptions.Add(condition + "\n" + stack);
			}
		});
		Scenes.Register();
		Application.LoadLevel("InitScene");
		Until(CityBuilt, 60);
		Server = server;
	}

	// Each test starts as the player would after closing what the one before left on screen: no alert
	// or hint is open.
	static void CloseLeftovers()
	{
		foreach (GameObject go in EngineLoop.SceneRoots())
		{
			if (go.name == "Alert(Clone)" || go.name == "GameHint(Clone)")
			{
				go.name = "closed";
				UnityEngine.Object.Destroy(go);
			}
		}
		EngineLoop.Frame();
	}

	// Runs frames until done holds, failing after seconds. Once the server runs, done is read under
	// the lock its handlers and timers hold, so it never sees a step of the server's half made.
	public static void Until(Func<bool> done, double seconds = 15)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!Holds(done))
		{
			Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out; exceptions:\n" + string.Join("\n", Exceptions));
			EngineLoop.Frame();
			Thread.Sleep(2);
		}
	}

	static bool Holds(Func<bool> done)
	{
		if (Server == null)
		{
			return done();
		}
		lock (Server.World)
		{
			return done();
		}
	}

	public static void Frames(double seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		Until(() => clock.Elapsed.TotalSeconds >= seconds, seconds + 5);
	}

	// The starting city's buildings (stronghold, logging camp, quarry) stand on their plots.
	public static bool CityBuilt()
	{
		foreach (int placeID in new[] { 25, 1, 2 })
		{
			if (Plot(placeID) == null || Plot(placeID).building == null)
			{
				return false;
			}
		}
		return true;
	}

	public static BuildingArea Plot(int placeID)
	{
		GameObject plot = GameObject.Find("City/BuildingArea" + placeID);
		return plot == null ? null : plot.GetComponent<BuildingArea>();
	}

	// The view script on the active part at path (the scene or prefab holds it there in Unity), after
	// a frame for its Start.
	public static T View<T>(string path) where T : Component
	{
		GameObject go = null;
		Until(() => (go = GameObject.Find(path)) != null);
		T view = go.GetComponent<T>();
		EngineLoop.Frame();
		return view;
	}

	public static void Fill(Component view, string path, string text)
	{
		view.GetTInputField(path).text = text;
	}

	// The text of the oldest game hint not yet read; it is then taken away. The main quests' hint,
	// which shows a second after any timer that completes one ends, is taken away unread.
	public static string Hint()
	{
		string quest = LM.getText("com@missionFinish", LM.getText("com@baseMission"));
		string text = null;
		Until(() =>
		{
			GameObject hint = GameObject.Find("GameHint(Clone)");
			if (hint == null)
			{
				return false;
			}
			text = hint.transform.Find("Panel/Text").GetComponent<Text>().text;
			hint.name = "read";
			UnityEngine.Object.Destroy(hint);
			return text != quest;
		});
		EngineLoop.Frame();
		return text;
	}

	// Waits for an alert to show its text, presses its OK button and returns the text.
	public static string Ok()
	{
		Alert alert = View<Alert>("Alert(Clone)");
		string text = alert.transform.Find("Panel/Text").GetComponent<Text>().text;
		alert.onOk();
		EngineLoop.Frame();
		return text;
	}

	// The server's record of the player this client is logged in as.
	public static GameServer.Player Me
	{
		get { return Server.World.FindPlayer(LoginService.Instance.userID); }
	}

	public static clientProto.UserData User
	{
		get { return Cookie.instance.getData<clientProto.UserData>("USER_DATA"); }
	}
}
