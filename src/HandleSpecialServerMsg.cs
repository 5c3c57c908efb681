/*
 * Keeps one persistent listener for server replies that turns special error codes into a move to
 * ReconnectingScene or an alert.
 */
using UnityEngine;
using data;

public class HandleSpecialServerMsg : MonoBehaviour
{
	private static HandleSpecialServerMsg _instance;
	
	void Start()
	{
		// A second copy destroys itself before subscribing, so each server message is handled
		// once.
		if(_instance != null)
		{
			Destroy(gameObject);
			return;
		}
		
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	private Alert _alert;

	void OnLevelWasLoaded(int level)
	{
		// Cleared on each scene load so the ERR_PARAM_FIELD_USE branch can show its alert again.
		_alert = null;
	}

	void onSeverMsg(CsInfo info)
	{
		if(info.result == (int)ServerErrorCode.ERR_USER_IN_BATTLE)
		{
			UnityEngine.Application.LoadLevel("ReconnectingScene");
		}
		else if(info.result == (int)ServerErrorCode.ERR_PARAM_FIELD_USE && _alert == null)
		{
			new DestroyAllPopupViewsCommand().excute(null);
			_alert = Alert.Show(reLogin,LM.getText("com@loginout"));
			_alert.GetComponent<DestroyWhenBackKey>().enabled = false;
		}
		else if(info.result != 0 && !Alert.hasInstance)
		{
			if(ServerErrorProxy.instance.getErrMsg(info.result) != string.Empty)
				Alert.Show(null,ServerErrorProxy.instance.getErrMsg(info.result));
		}
	}

	void reLogin(object p)
	{
		UnityEngine.Application.LoadLevel("ReconnectingScene");
	}
}
