/*
 * When the socket is down or login info is missing, remembers this scene, clears login and loads
 * ReconnectingScene.
 */
using UnityEngine;

public class CheckSocketConnected : MonoBehaviour {
	void Awake () {
		if (!LoginService.hasInstance) {
			return;
		}
		if (!SocketWrapper.Instance.isConnected || LoginService.Instance.loginInfo == null) {
			ReconnectingView.preSceneName = Application.loadedLevelName;
			LoginService.Instance.loginInfo = null;
			Application.LoadLevel("ReconnectingScene");
		}
	}
}
