/*
 * Wraps a protobuf message socket in a singleton component that survives scene loads. It connects,
 * sends CsInfo requests with a packed header, and delivers replies and connection events on
 * Unity's main thread. Socket callbacks only add to the status and InfoList queues under locks.
 * Update first drains the status queue, raising the public connect and disconnect events, then
 * passes queued messages to OnSeverMsg. Each send gets a new transaction id, kept in a shared
 * static table until a reply with the same id arrives, so getInTrans tells whether a request is
 * still waiting for its response.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using data;

public class SocketWrapper : MonoBehaviour
{
	public delegate void SeverMsgDelegate(CsInfo pCsInfo);

	public event SeverMsgDelegate OnSeverMsg;

	public delegate void NoParamDelegate();

	public event NoParamDelegate OnConnectSucess;

	public event NoParamDelegate OnConnectFail;

	public event NoParamDelegate OnDisconnect;

	/// <summary>
	/// Last transaction id issued. It starts at 0, so the first send uses 1; 0 is also what
	/// SendData returns when nothing was sent.
	/// </summary>
	public uint transIndex = 0;

	protected bool _isConnected = false;

	public bool isConnected
	{
		get
		{
			return this._isConnected;
		}
	}

	private static SocketWrapper instance;

	public static bool hasInstance
	{
		get
		{
			// ReferenceEquals skips Unity's overloaded null check, so this stays true even after
			// the instance's object has been destroyed.
			return !ReferenceEquals(instance, null);
		}
	}

	public static SocketWrapper Instance
	{
		get
		{
			// Unity's == is used here, so a destroyed instance is replaced by a new GameObject
			// carrying a new component.
			if (null == instance)
			{
				GameObject obj = new GameObject("SocketWrapper");
				instance = obj.AddComponent<SocketWrapper>();
			}
			return instance;
		}
	}

	private void Awake ()
	{
		// A second copy destroys itself, leaving the first component as the instance that survives
		// scene loads.
		if (hasInstance)
		{
			Destroy (gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	private JFSocket<CsInfo> _socket;

	protected JFSocket<CsInfo> socket
	{
		get {
			if (this._socket == null) {
				this._socket = new JFSocket<CsInfo>();
			}
			return this._socket;
		}
	}

	protected bool _started = false;

	/// <summary>
	/// Socket handlers are attached here, and Close leaves the socket alone until this has run.
	/// </summary>
	private void Start ()
	{
		this._started = true;
		this.socket.OnSeverMsg += this.onSeverMsg;
		this.socket.OnConnectSucess += this.onConnectHandler;
		this.socket.OnConnectFail += this.onConnectFailHandler;
		this.socket.OnDisconnect += this.onDisconnectHandler;
	}

	protected void onConnectHandler ()
	{
		// This runs on the socket's callback side, so it only records a status entry; the public
		// event fires later from Update.
		lock (this.status)
		{
			this.status.Add(SocketStatusEnum.CONNECT_SUCESS);
		}
		this._isConnected = true;
	}

	protected void onConnectFailHandler ()
	{
		lock (this.status)
		{
			this.status.Add(SocketStatusEnum.CONNECT_FAIL);
		}
		this._isConnected = false;
	}

	protected void onDisconnectHandler ()
	{
		lock (this.status)
		{
			this.status.Add(SocketStatusEnum.DISCONNECT);
		}
		this._isConnected = false;
	}

	List<CsInfo> InfoList = new List<CsInfo>();

	/// <summary>
	/// Pending transaction ids. SendData adds them, and a reply carrying the same id removes them;
	/// all access goes through transLock.
	/// </summary>
	public static Dictionary<uint, bool> _transDic = new Dictionary<uint, bool> ();

	private static readonly object transLock = new object ();

	private void onSeverMsg (CsInfo info, HeadStruct head)
	{
		lock (this.InfoList)
		{
			this.InfoList.Add(info);
		}
		lock (transLock) {
			if (_transDic.ContainsKey(head.transaction_id)) {
				_transDic.Remove (head.transaction_id);
				DebugUtil.Log ("remove trans id " + head.transaction_id);
			}
		}
		if (GameConfig.isDebugingBuild) {
			DebugUtil.Log (head.transaction_id + "收到回包----------------------------------------------------------------------------------------------------------->>>>>>>>>>>>>> "+ info.cmd+" "+info.result);
		}
	}

	public static bool getInTrans (uint dex)
	{
		// Zero is never an issued transaction id, so it reads as not pending.
		if (dex <= 0)
			return false;
		lock (transLock) {
			return _transDic.ContainsKey (dex);
		}
	}

	/// <summary>
	/// The table is replaced rather than cleared, which forgets every pending request.
	/// </summary>
	public static void restTrans ()
	{
		lock (transLock) {
			_transDic = new Dictionary<uint, bool> ();
		}
	}

	protected List<SocketStatusEnum> status = new List<SocketStatusEnum>();

	private void Update ()
	{
		lock (this.status)
		{
			// Entries are handled oldest first and removed after handling, even when no listener
			// is attached.
			while (this.status.Count > 0)
			{
				SocketStatusEnum socketstatus = (SocketStatusEnum)this.status[0];
				switch (socketstatus)
				{
				case SocketStatusEnum.CONNECT_SUCESS:
					if (this.OnConnectSucess != null)
					{
						// _closed is cleared only when a connect-success listener is attached.
						_closed=false;
						this.OnConnectSucess();
					}
					break;
				case SocketStatusEnum.CONNECT_FAIL:
					if (this.OnConnectFail != null)
					{
						this.OnConnectFail();
					}
					break;
				case SocketStatusEnum.DISCONNECT:
					if (this.OnDisconnect != null)
					{
						this.OnDisconnect();
					}
					// The disconnect command runs whether or not a listener is attached.
					handleDisconnect();
					break;
				default:
					break;
				}
				status.RemoveAt(0);
			}
		}
		handleSermsg ();
	}
	
	protected virtual void handleSermsg() {
		lock (this.InfoList) {
			while (this.InfoList.Count > 0) {
				if (this.OnSeverMsg != null) {
					// Messages are removed even when there is no listener or the socket is no
					// longer connected, so they are dropped rather than kept. A listener exception
					// is logged and the loop goes on.
					if (this.socket.isConnected) {
						try{
							this.OnSeverMsg (this.InfoList [0]);
						}catch(Exception e){
							DebugUtil.LogError(e);
						}
					}
				}
				this.InfoList.RemoveAt (0);	
			}
		}
	}

	protected virtual void handleDisconnect(){
		new HandleDisconnectCommand ().excute ();
	}

	 public virtual void Connect (string ip, int port)
	{
		socket.Connect (ip, port);
		DebugUtil.Log ("collect server "+ip+":"+port);
	}

	public uint SendData (CsInfo info)
	{
		// When a user is logged in, their id overwrites info.id before serialization and also
		// becomes the header frame_id.
		if (LoginService.hasInstance && LoginService.Instance.loginInfo != null) {
			info.id = LoginService.Instance.userID;
		}
		if (!this.socket.isConnected) {
			DebugUtil.LogWarning ("Socket 已经断开，仍然在发包 " + info.cmd );
			return 0;
		}
		if (GameConfig.isDebugingBuild) {
			DebugUtil.Log ((transIndex + 1) + "发送请求(逻辑)--------------------------------------------------------------------->>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> "+info.cmd);
		}
		MemoryStream stream = new MemoryStream ();
		Serializer.Serialize<CsInfo> (stream, info);
		stream.Position = 0;
		transIndex++;
		HeadStruct head;
        head = new HeadStruct();

		head.frame_id = (uint)info.id;
		// The header command is the numeric CmdID value matching info.cmd.
		head.frame_command = (uint)EnumUtil.getEnumValue<CmdID> (info.cmd);
		head.transaction_id = transIndex;
		// The id is recorded before sending, so even a fast reply finds it in the table.
		lock (transLock) {
			_transDic.Add (transIndex, true);
		}
		this.socket.SendMessage(stream, head);
		return transIndex;
	}

	protected bool _closed = true;

	public bool IsClosed { get { return _closed; } }

	public void Close ()
	{
		_closed=true;
		// Before Start has run no socket handlers exist, so only the flag is set.
		if(!this._started) {
			return;
		}
		this.socket.Closed();
		lock (transLock) {
			_transDic = new Dictionary<uint, bool> ();
		}
	}

	private void OnApplicationQuit ()
	{
		this.socket.quit();
		DebugUtil.Log ("OnApplicationQuit");
	}
}
