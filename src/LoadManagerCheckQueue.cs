/*
 * Survives scene loads and, every nTime milliseconds (50 by default), calls hCallAction while
 * LoadManager reports loading; it destroys its own GameObject the first time it finds that loading
 * has finished.
 */
using UnityEngine;
using System;



//根据队列中的个数，和一定长的时间间隔，检测加载队列中是否有数据,如有则开始加载
public class LoadManagerCheckQueue : MonoBehaviour
{
    [HideInInspector]
    public Action hCallAction;
    private float m_fTotalTime= 0;
    [HideInInspector]
    public int nTime = 50;
    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (m_fTotalTime >= nTime)
        {
            m_fTotalTime = 0;
            if (TInstance<LoadManager>.GetInstance.bIsLoading)
            {
                if (null != hCallAction)
                {
                    hCallAction();
                }
            }
            else
                Destroy(gameObject);

        }

        // Counts elapsed milliseconds; the reset to 0 drops any overshoot.
        m_fTotalTime += Time.deltaTime * 1000;
    }

}
