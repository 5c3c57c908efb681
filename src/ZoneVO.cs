/// <summary>
/// A world-map zone whose objects are asked for: the zone (area) id within kingdom k.
/// </summary>
public class ZoneVO
{
	public int zoneID;
	public int k;
}
