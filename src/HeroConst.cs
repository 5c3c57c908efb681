/// <summary>
/// Hero statuses (DBHeroInfo.status) while the hero is away, past 0 home, 1 captured, 2 killed;
/// 3 is what hackBaseService sets for a released hero on its way back.
/// </summary>
public enum HeroConst
{
	HERO_STATE_MOVE = 3,
	HERO_STATE_SEARCH = 4
}
