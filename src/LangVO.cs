/// <summary>
/// One localisation entry: its id and its text, as read from a lang table row.
/// </summary>
public class LangVO
{
	public string key;
	public string str;
}
