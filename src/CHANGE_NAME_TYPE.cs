/// <summary>
/// The item ChangeCityNameView renames with: 6 the city, 77 the hero.
/// </summary>
public enum CHANGE_NAME_TYPE
{
	RANDOM_RENAME = 6,
	RENAME = 77
}
