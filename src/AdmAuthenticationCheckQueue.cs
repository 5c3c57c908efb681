/*
 * Persistent timer that calls hCallAction about every nTime milliseconds (1000 by default) of
 * frame time. If the callback throws, it logs the message and destroys its own game object.
 */
using UnityEngine;

public class AdmAuthenticationCheckQueue : MonoBehaviour
{
	[HideInInspector]
	public System.Action hCallAction;
	
	[HideInInspector]
	public int nTime = 1000; // miliseconds
	
	float m_fTotalTime = 0.0f;
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	void Update()
	{
		if (m_fTotalTime >= nTime) 
		{
			m_fTotalTime = 0.0f;
			if(hCallAction != null)
			{
				try
				{
					hCallAction();
				}
				catch(System.Exception pException)
				{
					DebugUtil.Log(pException.Message);
					Destroy(gameObject);
				}
			}
		}
		m_fTotalTime += Time.deltaTime * 1000.0f;
	}
	

	
}
