/// <summary>
/// Game constants. Buff values are in ten-thousandths, so TEN_THOUSAND is 100%.
/// </summary>
public static class TConst
{
	public const int TEN_THOUSAND = 10000;

	/// <summary>
	/// Radar entry types (DBRadarInfo.type), most urgent first. 0 is no known type.
	/// </summary>
	public enum RadarType
	{
		ATTACK = 1,
		MASS,
		BATTLE,
		REINFORCEMENTS,
		RESOURCES
	}
}
