/// <summary>
/// Which background tiles a RefreshBgManager makes: Battle makes BattleObjectBg, any other value
/// WorldObjectBg.
/// </summary>
public enum BgTypeEnum
{
	Battle
}
