/// <summary>
/// Resource ids passed straight to LoginService.getSourceNum.
/// </summary>
public static class SourceType
{
	public const int SourceType_5 = 5;
}
