/*
 * Sends a heartbeat every 30 seconds on the game socket and, when it is connected, on the chat
 * socket, and applies heartbeat replies to the login state. create() makes one persistent
 * instance, which polls every 3 seconds until a login exists, then subscribes to server messages
 * and starts ticking. Pausing the app stops the ticker and resuming restarts it.
 */
using UnityEngine;
using System.Collections;
using data;
using chat;


public class HeartBeatManager:MonoBehaviour
{
	private static HeartBeatManager _instance;
	
	private bool _inited;
	
	public static void create()
	{
		if(_instance != null) return;
		
		GameObject go = new GameObject("HeartBeatManager");
		
		_instance = go.AddComponent<HeartBeatManager>();
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		StartCoroutine(checkLogined());
	}

	IEnumerator checkLogined()
	{
		while(true)
		{
			if(LoginService.hasInstance
			   && LoginService.Instance.loginInfo != null
			   && !_inited)
			{
				SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
				_inited = true;
				// Starts the first tick loop through the same path used on resume.
				OnApplicationPause(false);
				yield break;
			}
			
			yield return new WaitForSeconds(3);
		}
	}

	Coroutine _cor;

	void onSeverMsg(CsInfo info)
	{
		switch(info.cmd)
		{
			case CmdID.RspHeart:
			// A zero revert leaves serverTime unchanged, and a null sys_reward keeps the stored
			// reward.
			if(info.ext_info1.rsp_heart.revert != 0)
			{
				LoginService.Instance.serverTime = info.ext_info1.rsp_heart.revert;
			}
			if(info.ext_info1.rsp_heart.sys_reward != null)
			{
				LoginService.Instance.loginInfo.home_user_data.sys_reward = info.ext_info1.rsp_heart.sys_reward;
			}
			LoginService.Instance.dispatchEvent("ON_HEART");
			break;
		}
	}

	void OnApplicationPause(bool paused)
	{
		// Any running loop is stopped first, so repeated resumes never leave two loops sending
		// heartbeats.
		if(_cor != null)
		{
			StopCoroutine(_cor);
		}
		if(!paused)
		{
			_cor = StartCoroutine(tick());
		}
	}

	IEnumerator tick()
	{
		while(true)
		{
			// The wait comes first, so the first heartbeat goes out 30 seconds after each start or
			// restart.
			yield return new WaitForSeconds(30);
			if(SocketWrapper.Instance.isConnected
			   && LoginService.Instance.loginInfo != null)
			{
				CmdReqHeart re = new CmdReqHeart();
				CsInfo info = new CsInfo();
				info.cmd = CmdID.ReqHeart;
				info.ext_info1 = new CsExtInfo1();
				info.ext_info1.req_heart = re;
				SocketWrapper.Instance.SendData(info);
			}

			if(SocketWrapperChat.hasInstance 
			   && SocketWrapperChat.Instance.isConnected
			   && LoginService.Instance.loginInfo != null)
			{
				CSChatInfo info = new CSChatInfo();
				info.cmd = chat.ChatCmdID.ReqHeart;
				info.req_heart = new CmdReqHeartBeat();
				SocketWrapperChat.Instance.SendData(info);
			}
		}
	}
}
