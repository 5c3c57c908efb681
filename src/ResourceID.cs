/// <summary>
/// Resource ids beyond the five resources: 6 cash (LoginService.getSourceNum(6), icon/resource/6).
/// </summary>
public enum ResourceID
{
	Cash = 6
}
