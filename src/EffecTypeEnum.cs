/// <summary>
/// Buff function ids of effects on troops.
/// </summary>
public enum EffecTypeEnum
{
	EFFECT_TRANSPORT_CARRI = 1
}
