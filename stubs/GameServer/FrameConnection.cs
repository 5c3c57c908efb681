// Stand-in for the game's server: one client socket speaking the game's framing.
using System;
using System.IO;
using System.Net.Sockets;

namespace GameServer
{
	/// <summary>
	/// A client connection on the game or chat port. Every frame is the 48-byte big-endian header of
	/// the game's own HeadUtil/HeadStruct, then frame_length - 48 bytes of protobuf body. Reads wait
	/// until a whole frame is there; each reply goes out header and body in one write, since the
	/// client parses only a read longer than 48 bytes.
	/// </summary>
	internal class FrameConnection
	{
		public const int HEAD_LEN = 48;
		private const int MAX_FRAME = 16 * 1024 * 1024;

		private readonly TcpClient _client;
		private readonly NetworkStream _stream;
		private readonly object _sendLock = new object();

		/// <summary>
		/// The uin of the player on this connection, 0 until known (set by a login on the game port,
		/// by the frames' CSChatInfo.id on the chat port).
		/// </summary>
		public int Uin;

		public FrameConnection(TcpClient client)
		{
			_client = client;
			_client.NoDelay = true;
			_stream = client.GetStream();
		}

		/// <summary>
		/// Reads the next whole frame; false when the client closed the socket or sent a frame
		/// length below 48.
		/// </summary>
		public bool ReadFrame(out HeadStruct head, out byte[] body)
		{
			head = new HeadStruct();
			body = null;
			byte[] headBytes = readExactly(HEAD_LEN);
			if (headBytes == null)
			{
				return false;
			}
			head = new HeadUtil().getHeadStruct(headBytes);
			if (head.frame_length < HEAD_LEN || head.frame_length > MAX_FRAME)
			{
				return false;
			}
			body = readExactly((int)head.frame_length - HEAD_LEN);
			return body != null;
		}

		/// <summary>
		/// Sends one frame: the header (frame_length set here) and the body in a single write.
		/// </summary>
		public void Send(HeadStruct head, byte[] body)
		{
			head.frame_length = (uint)(HEAD_LEN + body.Length);
			byte[] headBytes = new HeadUtil().getHeadBytes(head);
			byte[] frame = new byte[headBytes.Length + body.Length];
			headBytes.CopyTo(frame, 0);
			body.CopyTo(frame, headBytes.Length);
			try
			{
				lock (_sendLock)
				{
					_stream.Write(frame, 0, frame.Length);
				}
			}
			catch (IOException)
			{
				Close();
			}
			catch (ObjectDisposedException)
			{
			}
		}

		public void Close()
		{
			_client.Close();
		}

		private byte[] readExactly(int count)
		{
			byte[] bytes = new byte[count];
			int done = 0;
			try
			{
				while (done < count)
				{
					int n = _stream.Read(bytes, done, count - done);
					if (n <= 0)
					{
						return null;
					}
					done += n;
				}
			}
			catch (IOException)
			{
				return null;
			}
			catch (ObjectDisposedException)
			{
				return null;
			}
			return bytes;
		}
	}
}
