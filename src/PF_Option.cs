/// <summary>
/// Store platforms sent as pay_type; AppleInAPPPurchaseManager sends 1.
/// </summary>
public static class PF_Option
{
	public const int UNITY_ANDROID = 2;
}
