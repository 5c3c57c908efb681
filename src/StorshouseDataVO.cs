/// <summary>
/// One resprotect_c row: the building id stored in level, and the food, wood, ore and stone
/// amounts.
/// </summary>
public class StorshouseDataVO
{
	public int level;
	public int food;
	public int wood;
	public int ore;
	public int stone;
}
