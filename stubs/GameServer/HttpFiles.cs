// Stand-in for the game's server: the HTTP files the client fetches under GameConfig.SOURCE_URL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// A small HTTP/1.1 file server on a TcpListener: GET (or HEAD) of a path under the web root
	/// answers the file, anything else 404; the query string is ignored. server_config.xml is made
	/// from the server's own address (PingIP reads Servers>running, Servers>login>ip, Servers>chat>ip).
	/// The translator's paths (Translator) are answered from the query or the POSTed form.
	/// </summary>
	internal class HttpFiles
	{
		public const string SERVER_CONFIG = "server_config.xml";

		private readonly string _address;
		private readonly string _root;
		private TcpListener _listener;
		private volatile bool _stopped;

		/// <summary>
		/// The files the world publishes (World.Published), served before those on disk.
		/// </summary>
		public Func<string, string> Published;

		public HttpFiles(string address, int port, string root)
		{
			_address = address;
			_root = Path.GetFullPath(root);
			_listener = new TcpListener(IPAddress.Parse(address), port);
		}

		/// <summary>
		/// The port listened on (the real one when 0 was asked for), after Start.
		/// </summary>
		public int Port
		{
			get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			_listener.Start();
			Thread t = new Thread(acceptLoop);
			t.IsBackground = true;
			t.Name = "http accept";
			t.Start();
		}

		public void Stop()
		{
			_stopped = true;
			_listener.Stop();
		}

		/// <summary>
		/// The server list PingIP parses: both the login and the chat server are this address.
		/// </summary>
		public string ServerConfig()
		{
			return "<Servers><running>1</running><login><ip>" + _address + "</ip></login><chat><ip>" + _address + "</ip></chat></Servers>";
		}

		private void acceptLoop()
		{
			while (!_stopped)
			{
				TcpClient client;
				try
				{
					client = _listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				// A thread of its own, as serve blocks reading the request: on the pool, a burst of
				// requests would wait for the threads their own downloads need.
				Thread t = new Thread(() => serve(client));
				t.IsBackground = true;
				t.Start();
			}
		}

		private void serve(TcpClient client)
		{
			try
			{
				using (client)
				{
					NetworkStream stream = client.GetStream();
					string request = readHead(stream);
					if (request == null)
					{
						return;
					}
					string[] parts = request.Split(new char[] { '\r', '\n' }, 2)[0].Split(' ');
					string method = parts[0];
					string target = parts.Length > 1 ? parts[1] : "/";
					int query = target.IndexOf('?');
					string path = Uri.UnescapeDataString(query >= 0 ? target.Substring(0, query) : target).TrimStart('/');

					byte[] body = null;
					string type = "application/octet-stream";
					string fields = query >= 0 ? target.Substring(query + 1) : string.Empty;
					if (method == "POST")
					{
						fields = readBody(stream, request);
					}
					string answerType;
					string answer = Translator.Answer(path, Translator.Fields(fields), out answerType);
					if (answer != null)
					{
						body = Encoding.UTF8.GetBytes(answer);
						type = answerType;
					}
					else if (method == "GET" || method == "HEAD")
					{
						if (path == SERVER_CONFIG)
						{
							body = Encoding.UTF8.GetBytes(ServerConfig());
						}
						else if (Published != null && Published(path) != null)
						{
							body = Encoding.UTF8.GetBytes(Published(path));
						}
						else
						{
							string file = Path.GetFullPath(Path.Combine(_root, path));
							if (file.StartsWith(_root + Path.DirectorySeparatorChar) && File.Exists(file))
							{
								body = File.ReadAllBytes(file);
							}
						}
						if (path.EndsWith(".xml"))
						{
							type = "text/xml; charset=utf-8";
						}
					}
					Server.Log("http " + method + " /" + path + " -> " + (body != null ? "200" : "404"));

					string status = body != null ? "200 OK" : "404 Not Found";
					byte[] content = body ?? Encoding.UTF8.GetBytes("not found");
					if (body == null)
					{
						type = "text/plain";
					}
					string header = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
					byte[] headerBytes = Encoding.ASCII.GetBytes(header);
					stream.Write(headerBytes, 0, headerBytes.Length);
					if (method != "HEAD")
					{
						stream.Write(content, 0, content.Length);
					}
				}
			}
			catch (Exception e)
			{
				Server.Log("http: " + e.Message);
			}
		}

		/// <summary>
		/// Reads the body of Content-Length bytes that follows the head, as text.
		/// </summary>
		private static string readBody(NetworkStream stream, string head)
		{
			int length = 0;
			foreach (string line in head.Split(new string[] { "\r\n" }, StringSplitOptions.None))
			{
				if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
				{
					length = int.Parse(line.Substring("Content-Length:".Length).Trim());
				}
			}
			byte[] body = new byte[length];
			int read = 0;
			while (read < length)
			{
				int n = stream.Read(body, read, length - read);
				if (n <= 0)
				{
					break;
				}
				read += n;
			}
			return Encoding.UTF8.GetString(body, 0, read);
		}

		/// <summary>
		/// Reads the request line and headers, up to the blank line; null if the client closed first.
		/// </summary>
		private static string readHead(NetworkStream stream)
		{
			StringBuilder sb = new StringBuilder();
			byte[] one = new byte[1];
			while (sb.Length < 65536)
			{
				if (stream.Read(one, 0, 1) <= 0)
				{
					return null;
				}
				sb.Append((char)one[0]);
				if (sb.Length >= 4 && sb[sb.Length - 1] == '\n' && sb.ToString(sb.Length - 4, 4) == "\r\n\r\n")
				{
					return sb.ToString();
				}
			}
			return null;
		}
	}
}
