/// <summary>
/// Which map activity MapIntroductionView explains.
/// </summary>
public enum MapIntroductionType
{
	MONSTER,
	GATHER,
	FIGHT,
	READ,
	JOINUNION,
	ALL
}
