/// <summary>
/// Carries one push gift's id, title and description; id defaults to 0 and the strings to empty.
/// </summary>
public class ServerGiftDescVO
{
    public int id = 0;

    public string name = string.Empty;

    public string desc = string.Empty;
}
