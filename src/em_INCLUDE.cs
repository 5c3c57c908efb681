/// <summary>
/// Push flag (LocalNotificationVO.nPushFlag) of a category switched off, the pushM_ setting 1.
/// </summary>
public enum em_INCLUDE
{
	NO = 1
}
