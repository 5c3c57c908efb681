/*
 * Runs a TCP client whose messages are protobuf payloads of type T, each behind a 48-byte header.
 * Connect starts a background thread that waits up to five seconds for the connection. On success,
 * that thread starts a second background thread, which appends reads to remainBytes and has
 * SplitPackage cut complete frames out of it, raising OnSeverMsg once per frame. SendMessage
 * prefixes the header and blocks its caller for up to five seconds. clientSocket and remainBytes
 * are shared by the caller's thread and both background threads, and Closed, reachable from all of
 * them, nulls clientSocket to end the session.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using ProtoBuf;
using System.IO;

public class JFSocket<T> where T : class, new() 
{
	// ========== 回调委托 ===============
	public delegate void NoParamDelegate();
	public delegate void SeverMsgDelegate(T info, HeadStruct head);
	/// <summary>
	/// These events fire on whichever thread reaches them: connect results on the connect thread,
	/// messages on the receive thread, and OnDisconnect on any thread that calls Closed.
	/// </summary>
	public event NoParamDelegate OnConnectSucess;
	public event NoParamDelegate OnConnectFail;
	public event NoParamDelegate OnDisconnect;
	public event SeverMsgDelegate OnSeverMsg;


	/// <summary>
	/// A header's frame_length counts the header plus the payload, so a 100-byte payload travels as
	/// a 148-byte frame.
	/// </summary>
	private const uint HEAD_LEN = 48;
	private  const int TIME_OUT = 5000;

	private Socket clientSocket;
	private static JFSocket<T> instance = null;

	private string _ip;
	private int _port;

	/// <summary>
	/// concate  接受的数据（有时候长度不够，导致被分包，粘包）
	/// </summary>
	private byte[] remainBytes = new byte[0];

	private Thread _threadConnect;

	public bool isConnected
	{
		get
		{   
		    return ((clientSocket != null) && (clientSocket.Connected));
		}
	}

	public JFSocket() {
		DebugUtil.Log(typeof(T).ToString());
	}

	// 连接的子线程
	void connectFuc()
	{
		string ip = _ip;		
		int port = _port;
		// Drops leftover bytes so a partial frame from an earlier connection is not glued onto the
		// new stream.
		remainBytes = new byte[0];

		Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		// The socket is published before connecting so Closed or a later Connect can close it, and
		// so the check below can tell whether this thread has been replaced.
		clientSocket = socket;
		IPAddress mIp = IPAddress.Parse(ip);
		IPEndPoint endPoint = new IPEndPoint(mIp, port);

		bool success;
		try
		{
			// connectCallback only logs; the outcome comes from the wait handle, which returns
			// false if five seconds pass first, while a socket closed meanwhile throws
			// ObjectDisposedException.
			IAsyncResult result = socket.BeginConnect(endPoint, new AsyncCallback(connectCallback), socket);
			success = result.AsyncWaitHandle.WaitOne(TIME_OUT, false);
		}
		catch (ObjectDisposedException)
		{
			success = false;
		}
		// A newer Connect has closed this socket and started its own thread; its Thread.Abort, meant
		// to end this one, does nothing on .NET, so this thread ends here.
		if (socket != clientSocket)
		{
			return;
		}
		// On a timeout, failure is reported first and then Closed runs, which also raises
		// OnDisconnect, so listeners see both events.
		if (!success) {
			if (OnConnectFail != null) {
				OnConnectFail();
			}
			Closed();
			DebugUtil.Log("connect Time Out");
		} else if (socket.Connected) {
			if (OnConnectSucess != null)
			{
				OnConnectSucess();
			}
			DebugUtil.Log("connect sucess");
			Thread recThread = new Thread(ReceiveSorket);
			recThread.IsBackground = true;
			recThread.Start();
		}
		else
		{
            if (OnConnectFail != null)
            {
                OnConnectFail();
            }
            Closed();
			DebugUtil.Log("connect fail");
		}
	}
	
	//建立TCP连接
	public void Connect(String ip, int port) 
	{
		if ((clientSocket != null) && (clientSocket.Connected))
		{
			DebugUtil.Log("已经连接了socket");
			return;
		}
		
		if ((clientSocket != null) && (!clientSocket.Connected))
		{
			Closed();
		}
		
		_ip = ip;
		_port = port;

		if(_threadConnect != null)
		{
			try
			{
				_threadConnect.Abort();
			}
			catch(Exception e)
			{
				if(GameConfig.isDebugingBuild)
				{
					DebugUtil.Log(e);
				}
			}
		}


		// Each call gets a fresh thread; an older thread still waiting notices that clientSocket
		// has changed and returns without firing events.
		_threadConnect = new Thread(connectFuc);
		_threadConnect.IsBackground = true;
		_threadConnect.Start();
	}

	private void connectCallback(IAsyncResult asyncConnect) 
	{
		DebugUtil.Log(asyncConnect.ToString());
	}

    /// <summary>
    /// Loops until clientSocket is nulled, the link drops, the peer closes (Receive returns 0) or
    /// anything throws, including a bad frame; every exit except the null case calls Closed.
    /// </summary>
    private void ReceiveSorket()
    {
        while (true)
        {
                if (clientSocket == null)
                {
                    break;
                }

                if (!clientSocket.Connected)
                {
                    DebugUtil.Log("Failed to clientSocket server.");
                    Closed();
                
                    break;
                }

            try
            {
                // Reads at most 8192 bytes at a time, so larger frames build up across reads in
                // remainBytes.
                byte[] result = new byte[8192];
                int receiveNumber = clientSocket.Receive(result);
                if (receiveNumber <= 0)
                {
                     Closed(); 
                    break;
                }

                result = sliceBytes(result,receiveNumber);

                remainBytes = combieBytes(remainBytes,result);

                // Frames are split once the buffered bytes hold at least a 48-byte header; fewer stay
                // buffered in remainBytes for later.
                if (remainBytes.Length >= HEAD_LEN)
                {
                    
                    SplitPackage(remainBytes);
                }
                else
                {
                    if(GameConfig.isDebugingBuild){
                        DebugUtil.Log("length is not  >  48");
                    }
                }
            }
            catch (Exception e)
            {
                if(GameConfig.isDebugingBuild){
                    DebugUtil.Log("Failed to clientSocket error." + e);
                }
                Closed(); 
                break;
            }
           
        }

    }

	//沾包，分包处理
	private void SplitPackage(byte[] bytes)
	{
		// Decodes the header at the front and, if the whole frame is present, deserializes and
		// raises its payload and keeps the rest. Example: 200 buffered bytes with frame_length 148
		// give a 100-byte payload and leave 52. Those 52 bytes hold a header, so it recurses; if
		// that header says 80, it returns and the 52 bytes stay in remainBytes for the next read.
		byte[] headBytes = new byte[HEAD_LEN];
		Array.Copy(bytes, 0, headBytes, 0, HEAD_LEN);

		HeadUtil tmpHeadUtil = new HeadUtil();

		HeadStruct headEx = tmpHeadUtil.getHeadStruct(headBytes);
		UInt32 tmpFrameLen = headEx.frame_length;
		// A length under the header size would make the uint subtraction below wrap; the exception
		// instead ends the receive loop and closes the connection.
		if (tmpFrameLen < HEAD_LEN)
		{
			throw new InvalidDataException("invalid frame length: " + tmpFrameLen);
		}
		UInt32 tmpDataLen = tmpFrameLen - HEAD_LEN;	//返回数据的长度
		// If the frame is not complete yet, remainBytes is left as it is.
		if (bytes.Length < tmpFrameLen)
		{
			return;
		}
		
		byte[] data = new byte[tmpDataLen];	//有效数据
		Array.Copy(bytes, HEAD_LEN, data, 0, tmpDataLen);
		
		T info = new T();
		info = BytesToStruct(data);
		
		// Listeners run synchronously on the receive thread before the rest of the buffer is
		// handled.
		handleStruct(info, headEx);

		UInt32 tmpSurplusLen = (UInt32)(bytes.Length - tmpFrameLen);	//剩下没有处理的数据的长度即沾到包头上数据的长度
		if ( tmpSurplusLen > 0)
		{
			byte[] tmpArr = new byte[tmpSurplusLen];
			Array.Copy(bytes, tmpFrameLen, tmpArr, 0, tmpSurplusLen);
			remainBytes = tmpArr;
			if (tmpSurplusLen >= HEAD_LEN)
			{
				SplitPackage(remainBytes);
			}
		}
		else
		{
			remainBytes = new byte[0];
		}
	}

	/// <summary>
	/// Drops the message when there is no live connection, closing any dead socket first. Otherwise
	/// it blocks the caller for up to five seconds, closes the connection on a timeout, and only
	/// logs exceptions.
	/// </summary>
	public void SendMessage(MemoryStream  stream,HeadStruct head)
	{
		if (clientSocket == null || !clientSocket.Connected)
		{
			DebugUtil.Log("当前无socket连接");
			Closed();
			return;
		}
		

		byte[] sendBytes = ComposeClientMsg(stream, head);
		try
		{
            IAsyncResult asyncSend = clientSocket.BeginSend(sendBytes, 0, sendBytes.Length, 0, new AsyncCallback(sendCallback), clientSocket);
            bool success = asyncSend.AsyncWaitHandle.WaitOne(TIME_OUT, true);
            if (!success)
            {
                DebugUtil.Log("Failed to SendMessage to server.");
                Closed();
            }
        }catch{
            DebugUtil.Log("send message error");
        }
	}

	/// <summary>
	/// 组装数据
	/// </summary>
	byte[] ComposeClientMsg(MemoryStream stream,HeadStruct head)
	{
        // GetBuffer returns the stream's whole internal array, which can be longer than its
        // content; slicing to Length keeps only the written bytes, for example 30 of 256.
        byte[] data = stream.GetBuffer();
        data = sliceBytes(data,(int)stream.Length);
        

		// A 30-byte payload gives a frame_length of 78.
		uint tmpLength = (uint)(stream.Length + HEAD_LEN);
		head.frame_length = tmpLength; //整个请求的长度

		HeadUtil tmpHeadUtil = new HeadUtil();
		byte[] headBytes = tmpHeadUtil.getHeadBytes(head);	//请求包头转为Bytes		

		byte[] sendData = new byte[headBytes.Length + stream.Length];
		headBytes.CopyTo(sendData, 0);
		data.CopyTo(sendData, headBytes.Length);
		
		return sendData;
	}

	// -------------- 回调处理 -------------------
	
	private void handleStruct(T msg, HeadStruct head)
	{
		if (OnSeverMsg != null)
		{
            OnSeverMsg(msg, head);
		}
	}

    private byte[] sliceBytes(byte[] bytes,int len)
    {
        byte[] resultBytes = new byte[len];
        Array.Copy(bytes,resultBytes,len);
        return resultBytes;
    }

    /// <summary>
    /// 合并字节数组
    /// </summary>
    private byte[] combieBytes(byte[] b1, byte[] b2)
    {
        int len = b1.Length + b2.Length;

        byte[] arr = new byte[len];
        b1.CopyTo(arr, 0);
        b2.CopyTo(arr, b1.Length);

        return arr;
    }

	public T BytesToStruct(byte[] bytes)
	{
		MemoryStream stream = new MemoryStream(bytes);

		T msg = Serializer.Deserialize<T>(stream);
		return msg;
	}

	private void sendCallback(IAsyncResult asyncSend)
	{
		if(GameConfig.isDebugingBuild){
            DebugUtil.Log("send message sucess");
        }
	}

	//关闭Socket，停止接收数据
	public void Closed()
	{
		// Does nothing once clientSocket is null. Otherwise the finally block closes the socket,
		// raises OnDisconnect and clears clientSocket even when Shutdown throws, because the
		// return in catch still runs finally; clearing it ends the receive loop and lets Connect
		// start over.
		if (clientSocket != null)
		{
			try
			{
				clientSocket.Shutdown(SocketShutdown.Both);
			}
			catch (Exception e)
			{
                if (GameConfig.isDebugingBuild)
                {
                    DebugUtil.Log("SOCKET EXCEPTION: " + e);
                }
                return;
			}
			finally
			{
				if(clientSocket != null){
					clientSocket.Close();
				}
				
                if (null != OnDisconnect)
                {
                	OnDisconnect();
				}
				clientSocket = null;
				DebugUtil.Log("try to close socket !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");

			}

		}
		
	}

	/// <summary>
	/// Works like Closed but raises no OnDisconnect, so the connection ends without notifying
	/// listeners.
	/// </summary>
	public void quit()
	{
		if (clientSocket != null)
		{
			try
			{
				clientSocket.Shutdown(SocketShutdown.Both);
			}
			catch (Exception e)
			{
                if (GameConfig.isDebugingBuild)
                {
                    DebugUtil.Log("SOCKET EXCEPTION: " + e);
                }
                return;
			}
			finally
			{
				clientSocket.Close();
				clientSocket = null;

				DebugUtil.Log("try to quit socket !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");

			}

		}
	}

}
