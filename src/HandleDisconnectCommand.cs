/*
 * Handles a lost connection. In ReconnectingScene or LoginScene it does nothing; otherwise it
 * stops the battle service and closes both sockets. It then loads ReconnectingScene and remembers
 * the scene to return to, except in LoadLevelScene, where it clears the login info instead.
 */
using UnityEngine;

class HandleDisconnectCommand : ACommand
{
	public HandleDisconnectCommand ()
	{
	}
	
	public override void excute (object param = null)
	{
		if (Application.loadedLevelName == "ReconnectingScene")
			return;
		if (Application.loadedLevelName == "LoginScene")
			return;
		if (Application.loadedLevelName == "BattleScene") {
			// In BattleScene, saves the kingdom tile under the camera's projected position in
			// MoveToTile.pos when one is found.
			Vector3 wPos = Camera.main.transform.position;
			Vector3 sPos = Camera.main.WorldToScreenPoint (wPos);
			TileVOWithK v = GameObject.FindGameObjectWithTag ("GlobalWorld").GetComponent<MouseListener> ().getKindomTileByScreenPos (sPos);
			if (v != null) {
				MoveToTile.pos = PositionUtil.tileWithKToPos (v);
			}
		}
		if (BattleService.hasInstance ())
			BattleService.Instance.kill ();
		SocketWrapper.Instance.Close ();
		SocketWrapperChat.Instance.Close ();
		if (Application.loadedLevelName != "LoadLevelScene") {
			ReconnectingView.preSceneName = Application.loadedLevelName;
			Application.LoadLevel ("ReconnectingScene");
		} else {
			LoginService.Instance.loginInfo = null;
		}
	}
}
