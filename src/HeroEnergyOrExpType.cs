/// <summary>
/// Which hero value AddHeroEnergyOrExpView adds to.
/// </summary>
public enum HeroEnergyOrExpType
{
	ENERGY,
	EXP
}
