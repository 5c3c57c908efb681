/*
 * Polls SimpleInfoService every fTime seconds, 0.5 by default. It calls hCallAction while the
 * queue count is above zero, and destroys its own GameObject, which ends the loop, once the queue
 * is empty.
 */
using UnityEngine;
using System;
using System.Collections;

public class SimpleInfoCheckQueue : MonoBehaviour
{
	[HideInInspector]
	public System.Action hCallAction;
	Coroutine m_pCoroutine;

	[HideInInspector]
	public float fTime = 0.5f ;

	void Awake ()
	{
		DontDestroyOnLoad (this);
		if (m_pCoroutine != null) {
			StopCoroutine (m_pCoroutine);
		}
		m_pCoroutine = StartCoroutine (CheckQueue ());
	}

	IEnumerator CheckQueue ()
	{
		while (true) {
			if (SimpleInfoService.GetInstance.nQueueCount > 0) {
				if (hCallAction != null) {
					hCallAction.Invoke ();
				}
			} else {
				Destroy (this.gameObject);
			}
			yield return new WaitForSeconds (fTime);
		}
	}
}
