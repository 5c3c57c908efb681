/// <summary>
/// Kinds of hero bonus a function description belongs to (FucDescVO.type), as HeroBuffInfoView
/// groups them.
/// </summary>
public enum AddBuffType
{
	BASEHEROADDITION = 1,
	EXPEDITIONADDITION,
	HEROJOINWARADDITION,
	NORMALADDITION,
	TALENT
}
