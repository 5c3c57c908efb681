/// <summary>
/// Which picture the home button shows (HomeBtnImages).
/// </summary>
public enum HomeBtnStatus
{
	MOVING,
	BUILDING,
	BATTLE
}
