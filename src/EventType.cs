/// <summary>
/// Event types (EventBaseInfo.type) under EventService's names.
/// </summary>
public enum EventType
{
	KINGDOM = (int)data.EventConst.EventTypeKingdom
}
