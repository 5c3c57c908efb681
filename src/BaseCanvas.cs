using UnityEngine;

/// <summary>
/// Sits on a popup canvas and plays the open sound when it appears. Whoever creates the popup can
/// clear enableOpenSound right after creating it, since the sound waits for Start.
/// </summary>
public class BaseCanvas : MonoBehaviour
{
	public bool enableOpenSound = true;

	void Start()
	{
		if (enableOpenSound)
		{
			SoundManager.playSound(SoundManager.instance.uiOpenSound, 0);
		}
	}
}
