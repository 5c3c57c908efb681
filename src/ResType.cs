/// <summary>
/// Resource ids: 2 wood, 3 steel (com@ResourceName2/3, as the logging camp and mine views label them).
/// </summary>
public enum ResType
{
	RESID_WOOD = 2,
	RESID_STEAL = 3
}
