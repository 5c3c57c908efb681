/// <summary>
/// A building's function id (the build_func column); BuildConfProxy keeps it as an int.
/// </summary>
public enum BuildFuctionType
{
}
