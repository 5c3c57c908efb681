/// <summary>
/// Resource ids passed straight to UserResourceUtil and CalculateCashUtil: forging costs resource 5,
/// as ForgeCoreEquipSession and BluePrintSelectRender read it.
/// </summary>
public static class ResourceType
{
	public const int COIN = 5;
	public const int SPIRIT = 5;
}
