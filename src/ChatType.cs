/// <summary>
/// Which chat channel a chat bar shows. ALLIAECE is ChatService's channel 2 (alliance); any other
/// value shows channel 1 (world).
/// </summary>
public enum ChatType
{
	ALLIAECE = 2
}
