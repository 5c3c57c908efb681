/*
 * Lets a scene object play its clip through SoundManager on start, on destroy, or on demand
 * through play.
 */
using UnityEngine;

public class TAudioSource : MonoBehaviour {

	public AudioClip clip;

	public bool playOnStart = false;

	public bool playOnDestroy = false;

	public float delay = 0;

	void Start () {
		// A negative delay is clamped to 0 before use.
		if (delay < 0) 
		{
			delay = 0;
		}

		if (playOnStart && clip != null) 
		{
			SoundManager.playSound (clip, delay);
		}
	}

	void OnDestroy()
	{
		// Plays with no delay, since the object is already being destroyed.
		if (playOnDestroy && clip != null) 
		{
			SoundManager.playSound(clip, 0);
		}
	}

	public void play()
	{
		if (clip != null) 
		{
			SoundManager.playSound(clip, 0);
		}
	}
}
