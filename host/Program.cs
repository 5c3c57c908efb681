using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: `--server ADDRESS` (default 127.0.0.1) points the game's own settings at the server,
/// and the chat's translator at the server's stand-in for it (its HTTP port); `--data DIR` (default
/// ~/.strategy-game) holds its saved settings; then the scenes are registered, InitScene is loaded
/// and frames run until the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string server = "127.0.0.1";
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".strategy-game");
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--server")
			{
				server = args[++i];
			}
			else if (args[i] == "--data")
			{
				data = args[++i];
			}
		}
		Application.persistentDataPath = data;
		PlayerPrefs.SetString("IP", server);
		PlayerPrefs.SetString("CHAT_IP", server);
		GameConfig.SOURCE_URL = "http://" + server + ":9529/";
		Assets.Scripts.translate.AdmAuthentication.DatamarketAccessUri = GameConfig.SOURCE_URL + "translator/token";
		TranslateManager.Detect_URL = GameConfig.SOURCE_URL + "translator/Detect";
		TranslateManager.Translate_URL = GameConfig.SOURCE_URL + "translator/Translate";
		Scenes.Register();
		Application.LoadLevel("InitScene");
		EngineLoop.Run();
	}
}
