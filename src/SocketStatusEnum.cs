/// <summary>
/// Socket events SocketWrapper queues from its socket callbacks and handles on the main thread.
/// </summary>
public enum SocketStatusEnum
{
	CONNECT_SUCESS,
	CONNECT_FAIL,
	DISCONNECT
}
