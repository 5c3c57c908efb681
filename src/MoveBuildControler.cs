/*
 * Starts building-choice mode, loading BuildingScene first when needed. create returns null while
 * a move or choice is already under way. Start closes popups, then either sets the flag at once or
 * survives the scene load and sets it shortly after BuildingScene loads. The object destroys
 * itself in every case.
 */
using UnityEngine;

public class MoveBuildControler : MonoBehaviour {

	public static MoveBuildControler create() {
		if (BuildingSession.instance.isMovingBuilding) {
			return null;
		}
		if (BuildingSession.instance.isChooseingBuilding) {
			return null;
		}
		GameObject o = new GameObject("MoveBuildControler");
		return o.AddComponent<MoveBuildControler>();
	}

	void Start() {
		new DestroyAllPopupViewsCommand().excute(null);
		if (Application.loadedLevelName == "BuildingScene") {
			goChooseBuild();
		} else {
			DontDestroyOnLoad(gameObject);
			Application.LoadLevel("BuildingScene");
		}
	}

	void OnLevelWasLoaded(int level) {
		if (Application.loadedLevelName == "BuildingScene") {
			Invoke("goChooseBuild", 0.065f);
		} else {
			Destroy(gameObject);
		}
	}

	private void goChooseBuild() {
		BuildingSession.instance.isChooseingBuilding = true;
		Destroy(gameObject);
	}
}
