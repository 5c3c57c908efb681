/*
 * Deactivates its GameObject on Awake and again three seconds after each enable; re-enabling
 * cancels the pending call, so the three seconds start over.
 */
using UnityEngine;

public class DisableSelfDelay : MonoBehaviour
{
	private float diableTime = 3f;

	public DisableSelfDelay ()
	{
	}

	void Awake ()
	{
		disableSelf ();
	}

	void OnEnable ()
	{
		CancelInvoke ("disableSelf");
		Invoke ("disableSelf", diableTime);
	}

	private void disableSelf ()
	{
		this.gameObject.SetActive (false);
	}
}
