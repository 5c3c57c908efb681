/*
 * Polls every 50 milliseconds of frame time. While TranslateManager reports bIsLoading it invokes
 * hCallAction; otherwise it destroys its own game object. It survives scene loads.
 */
using UnityEngine;

using Assets.Scripts.translate;

// 翻译回调
public class TranslateManagerCheckQueue : MonoBehaviour
{
	[HideInInspector]
	public System.Action hCallAction;
	
	[HideInInspector]
	public int nTime = 50; // miliseconds
	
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
			if(TInstance<TranslateManager>.GetInstance.bIsLoading)
			{
				if(hCallAction != null)
				{
					hCallAction();
				}
			}
			else
			{
				Destroy(gameObject);
			}
			
		}
		m_fTotalTime += Time.deltaTime * 1000.0f;
	}
}
