/// <summary>
/// Which map a TileManager lays out, and so its tile size and count.
/// </summary>
public enum TileManagerEnum
{
	CITY,
	KINGDOM,
	BATTLE
}
