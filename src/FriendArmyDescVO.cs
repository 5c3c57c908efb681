/// <summary>
/// One list row: a sender uin, a soldier type, and that type's count.
/// </summary>
public class FriendArmyDescVO
{
    public int uin;
    public int troopID;
    public int troopNum;
}
