/*
 * Captures Unity log messages in a static queue and, outside the editor, appends them to Debug.txt
 * under the persistent data path. GetInstance finds or creates the single component. Initialize
 * must run before any logging, because it creates the queue and registers HandleLog. Update then
 * drains the queue once per frame.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class LocalLogUtil : MonoBehaviour
{
    #region Private Fields

    private static LocalLogUtil m_pInstance;
    private static List<string> m_pWriteTxtList;

    private string m_strOutPath;

    #endregion

    #region Public Properties

    /// <summary>
    /// Searches the scene for an existing component before creating a GameObject named
    /// LocalLogUtilController, so repeated calls return the same object while it lives.
    /// </summary>
    public static LocalLogUtil GetInstance
    {
        get
        {
            if (m_pInstance == null) {
                m_pInstance = FindObjectOfType<LocalLogUtil>();
                if (m_pInstance == null) {
                    GameObject pObject = new GameObject();
                    pObject.name = "LocalLogUtilController";
                    m_pInstance = pObject.AddComponent<LocalLogUtil>();
                }
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get { return m_pInstance != null ? true : false; }
    }
    #endregion

    #region MonoBehaviour Functions
    private void Awake()
    {
        DontDestroyOnLoad(this); //LocalLogUtil must keep always on scene
    }

    public void Initialize()
    {
	// In the editor the component destroys its own GameObject and registers no callback, so
	// nothing is written to the file.
	if (Application.isEditor)
	{
	Destroy(this.gameObject);	
	}
	else
	{
	
        m_pWriteTxtList = new List<string>();
        m_strOutPath = Application.persistentDataPath + "/Debug.txt";
        Application.RegisterLogCallback(HandleLog);
	}
	
    }

    private void Update()
    {
        if (m_pWriteTxtList.Count > 0) //Save the .txt only in the next time content updated
        {
            // Iterating over a copy lets each written entry be removed from the list inside the
            // loop; the file is opened and closed once per entry, and each line is prefixed with
            // the local time.
            string[] arrString = m_pWriteTxtList.ToArray();
            foreach (string strLog in arrString)
            {
                using (StreamWriter sw = new StreamWriter(m_strOutPath, true, Encoding.UTF8))
                {
                    sw.WriteLine(DateTime.Now.ToLocalTime().ToString() + "-" + strLog);
                }
                m_pWriteTxtList.Remove(strLog);
            }
        }
    }

    private void OnDestroy()
    {
        m_pInstance = null;
        if (m_pWriteTxtList != null) {
            m_pWriteTxtList.Clear();
            m_pWriteTxtList = null;
        }
    }

    /// <summary>
    /// Each call queues a type|message line; for example, a warning "low memory" becomes
    /// Warning|low memory.
    /// </summary>
    private void HandleLog(string strLogString, string strStackTrace, LogType eLogType)
    {
        m_pWriteTxtList.Add(eLogType + "|" + strLogString);
        if (eLogType == LogType.Error || eLogType == LogType.Exception)         //Error & Exception logs need save the StackTrace
        {
            m_pWriteTxtList.Add(eLogType + "|" + strStackTrace);
        }
    }
    #endregion
}
