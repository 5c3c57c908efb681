/// <summary>
/// Preset text colours a TFont applies; BLACK keeps the Text's own colour.
/// </summary>
public enum FontColor
{
	BLACK,
	BROWN,
	GREEN,
	LIGHT_GREEN,
	LIGHT_BROWN,
	RED,
	WHITE,
	ORANGE,
	BLUE,
	GRAY,
	YELLOW
}
