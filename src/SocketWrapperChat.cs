/*
 * Applies SocketWrapper's queued socket pattern to the chat server, with its own singleton,
 * socket, CSChatInfo message type and transaction table. Several members hide base members instead
 * of overriding them, so which version runs depends on the static type of the reference. Only
 * handleSermsg, handleDisconnect and Connect are true overrides. Connection status still flows
 * through the inherited handlers, the status queue and Update, while chat replies go through this
 * class's own InfoList and OnSeverMsg.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using ProtoBuf;
using data;
using chat;

class SocketWrapperChat : SocketWrapper
{
	public delegate void SeverMsgDelegate(CSChatInfo info);
	
	new public event SeverMsgDelegate OnSeverMsg;

	/// <summary>
	/// This is separate from the base class's private instance field, so the chat and main
	/// singletons can exist side by side.
	/// </summary>
	private static SocketWrapperChat instance;
	public static bool hasInstance
	{
		get
		{
			return !ReferenceEquals(instance, null);
		}
	}
	/// <summary>
	/// This static table and its lock are separate from SocketWrapper's, so chat ids and main ids
	/// are looked up apart even though both counters start at 0.
	/// </summary>
	public static Dictionary<uint, bool> _transDic = new Dictionary<uint, bool> ();
	private static readonly object transLock = new object ();
	public static bool getInTrans (uint dex)
	{
		if (dex <= 0)
			return false;
		lock (transLock) {
			return _transDic.ContainsKey (dex);
		}
	}
	public static void restTrans ()
	{
		lock (transLock) {
			_transDic = new Dictionary<uint, bool> ();
		}
	}

	public static SocketWrapperChat Instance
	{
		get
		{
			if (null == instance)
			{
				var obj = new GameObject ("SocketWrapperChat");
				instance = obj.AddComponent<SocketWrapperChat> ();
			}
			return instance;
		}
	}
	
	private void Awake ()
	{
		if (hasInstance){
			Destroy (gameObject);
		}else{
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	private JFSocket<CSChatInfo> _socket;

	new protected JFSocket<CSChatInfo> socket
	{
		get {
			if (this._socket == null) {
				this._socket = new JFSocket<CSChatInfo>();
			}
			return this._socket;
		}
	}
	
	/// <summary>
	/// Hooks up the chat socket. The connection handlers are the inherited ones, which feed the
	/// status queue that the inherited Update drains.
	/// </summary>
	private void Start ()
	{
		this._started = true;
		this.socket.OnSeverMsg += this.onSeverMsg;
		this.socket.OnConnectSucess += this.onConnectHandler;
		this.socket.OnConnectFail += this.onConnectFailHandler;
		this.socket.OnDisconnect += this.onDisconnectHandler;
	}

	/// <summary>
	/// Unlike the base version, no disconnect command runs here. SendData also calls this when
	/// sending while disconnected.
	/// </summary>
	protected override void handleDisconnect ()
	{
		Debug.Log ("chat server disconnected");
	}

	public uint SendData (CSChatInfo info)
	{
		if (LoginService.hasInstance && LoginService.Instance.loginInfo != null) {
			info.id = LoginService.Instance.userID;
		}
		// When disconnected, nothing is sent or recorded and 0 is returned, which getInTrans
		// treats as not pending.
		if (!this.socket.isConnected){
			handleDisconnect();
			return 0;
		}
		if(GameConfig.isDebugingBuild) {
			DebugUtil.Log ("发送请求(聊天)--------------------------------------------------------------------->>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> "+info.cmd);
		}
		MemoryStream stream = new MemoryStream ();
		Serializer.Serialize<CSChatInfo> (stream, info);
		stream.Position = 0;
		transIndex++;
		HeadStruct head;
        head = new HeadStruct();
		head.frame_id = (uint)info.id;
		// The command number comes from ChatCmdID rather than CmdID.
		head.frame_command = (uint)EnumUtil.getEnumValue<ChatCmdID> (info.cmd);
		head.transaction_id = transIndex;
		lock (transLock) {
			_transDic.Add (transIndex, true);
		}
		this.socket.SendMessage(stream, head);
		return transIndex;
	}

	private List<CSChatInfo> InfoList = new List<CSChatInfo>();

	/// <summary>
	/// Called by the chat socket. It queues the message and clears its pending transaction, as the
	/// base version does, but on the chat queue and table.
	/// </summary>
	private void onSeverMsg (CSChatInfo info, HeadStruct head)
	{
		lock (this.InfoList) {
			this.InfoList.Add(info);
		}
		lock (transLock) {
			if (_transDic.ContainsKey (head.transaction_id)) {
				_transDic.Remove (head.transaction_id);
				DebugUtil.Log ("remove trans id " + head.transaction_id);
			}
		}
		if (GameConfig.isDebugingBuild) {
			DebugUtil.Log ("聊天收到回包----------------------------------------------------------------------------------------------------------->>>>>>>>>>>>>> " + info.cmd + " " + info.result);
		}
	}
	
	/// <summary>
	/// Unlike the base version, a listener exception is not caught here, so it stops the drain for
	/// this frame; the message that threw is already dropped, so the rest follow next frame.
	/// </summary>
	protected override void handleSermsg() {
		lock (this.InfoList) {
			while (this.InfoList.Count > 0) {
				CSChatInfo info = this.InfoList [0];
				this.InfoList.RemoveAt (0);
				if (this.OnSeverMsg != null) {
					if (this.socket.isConnected) {
						this.OnSeverMsg (info);
					}
				}
			}
		}
	}
	

	
	/// <summary>
	/// The ip and port passed in are ignored; the chat address from GameConfig is always used.
	/// </summary>
	public override void Connect (string ip, int port)
	{
		ip = GameConfig.CHAT_IP;
		port = GameConfig.CHAT_PORT;
		socket.Connect (ip, port);
		DebugUtil.Log ("collect chatServer "+ip+":"+port);
	}
	
	/// <summary>
	/// This hides SocketWrapper.Close rather than overriding it, so it runs only when called
	/// through a SocketWrapperChat reference. It closes the chat socket and clears the chat table.
	/// </summary>
	public void Close ()
	{
		_closed=true;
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
