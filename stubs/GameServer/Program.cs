// Stand-in for the game's server: the console program.
using System;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// dotnet run --project stubs/GameServer [-- --address 127.0.0.1 --http-port 9529 --game-port 9527
	/// --chat-port 9528]: starts a Server and runs until Ctrl+C, logging each request.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string address = "127.0.0.1";
			int gamePort = 9527;
			int chatPort = 9528;
			int httpPort = 9529;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--address":
						address = args[i + 1];
						break;
					case "--game-port":
						gamePort = int.Parse(args[i + 1]);
						break;
					case "--chat-port":
						chatPort = int.Parse(args[i + 1]);
						break;
					case "--http-port":
						httpPort = int.Parse(args[i + 1]);
						break;
					default:
						Console.Error.WriteLine("unknown option " + args[i]);
						return 2;
				}
			}

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				stop.Set();
			};
			using (Server server = new Server(address, gamePort, chatPort, httpPort))
			{
				server.Start();
				Console.WriteLine("Server stand-in running; Ctrl+C stops it.");
				stop.WaitOne();
			}
			return 0;
		}
	}
}
