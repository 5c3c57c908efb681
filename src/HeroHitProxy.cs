/// <summary>
/// Buff function ids of the hero's bonuses to the troops it leads.
/// </summary>
public enum HeroHitProxy
{
	UNIT_EX = 1,
	CMDER
}
