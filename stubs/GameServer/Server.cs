// Stand-in for the game's server: the server itself, started by the console program or by tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// Listens on the game port (CsInfo frames), the chat port (CSChatInfo frames) and the HTTP port
	/// (files under wwwRoot), each client on its own thread, all sharing one World. Start returns at
	/// once; Dispose stops listening and closes the clients.
	/// </summary>
	public class Server : IDisposable
	{
		private readonly string _address;
		private readonly int _gamePort;
		private readonly int _chatPort;
		private readonly World _world = new World();
		private readonly GameRequests _game;
		private readonly ChatRequests _chat;
		private readonly HttpFiles _http;
		private readonly List<FrameConnection> _connections = new List<FrameConnection>();
		private TcpListener _gameListener;
		private TcpListener _chatListener;
		private volatile bool _stopped;

		/// <param name="httpPort">0 takes a free port (see HttpPort)</param>
		/// <param name="wwwRoot">null serves &lt;AppContext.BaseDirectory&gt;/www</param>
		public Server(string address = "127.0.0.1", int gamePort = 9527, int chatPort = 9528, int httpPort = 9529, string wwwRoot = null)
		{
			_address = address;
			_gamePort = gamePort;
			_chatPort = chatPort;
			_game = new GameRequests(_world);
			_chat = new ChatRequests(_world);
			_http = new HttpFiles(address, httpPort, wwwRoot ?? Path.Combine(AppContext.BaseDirectory, "www"));
			_http.Published = _world.Published;
		}

		public World World
		{
			get { return _world; }
		}

		/// <summary>
		/// Gives the player uin resources, gems and items (item id, count, ...) and tells its client.
		/// </summary>
		public void Grant(int uin, Cost cost, params int[] items)
		{
			_game.Grant(uin, cost, items);
		}

		/// <summary>
		/// Drops the game connection of the player uin (the client logs in again).
		/// </summary>
		public void Drop(int uin)
		{
			_game.Drop(uin);
		}

		/// <summary>
		/// The HTTP port listened on, after Start.
		/// </summary>
		public int HttpPort
		{
			get { return _http.Port; }
		}

		/// <summary>
		/// What the client's GameConfig.SOURCE_URL is set to: "http://address:HttpPort/".
		/// </summary>
		public string SourceUrl
		{
			get { return "http://" + _address + ":" + HttpPort + "/"; }
		}

		/// <summary>
		/// Writes one line of the server's log to the console.
		/// </summary>
		internal static void Log(string line)
		{
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
		}

		public void Start()
		{
			_gameListener = new TcpListener(IPAddress.Parse(_address), _gamePort);
			_chatListener = new TcpListener(IPAddress.Parse(_address), _chatPort);
			_gameListener.Start();
			_chatListener.Start();
			_http.Start();
			startThread("game accept", () => acceptLoop(_gameListener, false));
			startThread("chat accept", () => acceptLoop(_chatListener, true));
			Log("game port " + _address + ":" + _gamePort + ", chat port " + _chatPort + ", files " + SourceUrl);
		}

		public void Dispose()
		{
			_stopped = true;
			if (_gameListener != null)
			{
				_gameListener.Stop();
			}
			if (_chatListener != null)
			{
				_chatListener.Stop();
			}
			_http.Stop();
			List<FrameConnection> connections;
			lock (_connections)
			{
				connections = new List<FrameConnection>(_connections);
				_connections.Clear();
			}
			foreach (FrameConnection c in connections)
			{
				c.Close();
			}
		}

		private static void startThread(string name, ThreadStart run)
		{
			Thread t = new Thread(run);
			t.IsBackground = true;
			t.Name = name;
			t.Start();
		}

		private void acceptLoop(TcpListener listener, bool isChat)
		{
			while (!_stopped)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				FrameConnection c = new FrameConnection(client);
				lock (_connections)
				{
					if (_stopped)
					{
						c.Close();
						return;
					}
					_connections.Add(c);
				}
				startThread(isChat ? "chat client" : "game client", () => serve(c, isChat));
			}
		}

		/// <summary>
		/// Reads frames until the client goes; each frame is answered before the next is read.
		/// </summary>
		private void serve(FrameConnection c, bool isChat)
		{
			if (isChat)
			{
				_chat.Join(c);
			}
			try
			{
				HeadStruct head;
				byte[] body;
				while (!_stopped && c.ReadFrame(out head, out body))
				{
					if (isChat)
					{
						_chat.Handle(c, head, body);
					}
					else
					{
						_game.Handle(c, head, body);
					}
				}
			}
			catch (Exception e)
			{
				Log((isChat ? "chat" : "game") + " client " + c.Uin + ": " + e);
			}
			finally
			{
				if (isChat)
				{
					_chat.Leave(c);
				}
				lock (_connections)
				{
					_connections.Remove(c);
				}
				c.Close();
			}
		}
	}
}
