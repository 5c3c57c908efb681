/// <summary>
/// Unit categories (BattleUnitVO.type): 12 the tactics missiles, as DefenceSystemService reads them.
/// </summary>
public enum BattleUnitCategory
{
	WEAPON = 12
}
