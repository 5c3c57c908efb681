/// <summary>
/// Buff function ids of the city's buildings.
/// </summary>
public enum CityFunctionType
{
	MilitaryStation = 1
}
