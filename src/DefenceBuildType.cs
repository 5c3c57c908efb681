/// <summary>
/// The unit category a defence progress builds (ProgressInfo.param): 12 the tactics missiles,
/// as DefenceSystemService sends them; empty is the defences.
/// </summary>
public enum DefenceBuildType
{
	Missile = 12
}
