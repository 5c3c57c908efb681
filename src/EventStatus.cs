/// <summary>
/// Event statuses (EventBaseInfo.status) under EventService's names: DISPLAY is the announced event
/// before it starts, BEING the running one.
/// </summary>
public enum EventStatus
{
	DISPLAY = (int)data.EventConst.EventStatusDoing,
	BEING = (int)data.EventConst.EventStatusBeginDone
}
