/*
 * Keeps one object alive across scene loads. After each load of any scene other than BattleScene
 * or LoadLevelScene, it requests map info with an empty zone list.
 */
using UnityEngine;

public class DetectIsInBattleScene : MonoBehaviour {

	private static GameObject instance;

	void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}

		instance = gameObject;
		DontDestroyOnLoad (gameObject);
	}

	void OnLevelWasLoaded(int level)
	{
		if (instance != gameObject) {
			return;

		}
		if (Application.loadedLevelName != "BattleScene" && Application.loadedLevelName != "LoadLevelScene") {
			BattleService.Instance.reqMapInfo (new System.Collections.Generic.List<ZoneVO>());
		}
	}
}
