/// <summary>
/// Integer codes for army actions, compared against fields such as ArmyShowInfo.type.
/// COLLECT_RESOURCE has the same value 3 as CONNECT, so the two are indistinguishable.
/// </summary>
class ArmyActionType
{
	public const int SPY = 1;
	public const int ATTACK = 2;
	public const int CONNECT = 3;
	public const int COLLECT_RESOURCE = CONNECT;
	public const int REINFORCE = 4;
	public const int OCCUPY = 5;
	public const int MASS = 6;  //集结
	public const int MASS_MARCH = 7; //集结行军
	public const int SOURCE_HELP = 8; //留守
	public const int MISSILE = 9; //导弹攻击
	public const int NUKE = 10; //核弹攻击
	public const int RELEASE_HERO = 11;
	public const int NORMAL_MF = 12;
	public const int STRONG_MF = 13;
	public ArmyActionType ()
	{}
}
