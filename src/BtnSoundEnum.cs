/// <summary>
/// Which sound a button plays when clicked (BtnSoundControler).
/// </summary>
public enum BtnSoundEnum
{
	BTN_CLICK,
	CLOSE
}
