/// <summary>
/// Resource ids (1 stone, 2 wood, 3 steel, 4 food, 5 the fifth); food and above are the heavy ones.
/// </summary>
public enum ResourceType0rStoneType
{
	FOOD = 4
}
