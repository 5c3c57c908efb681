/*
 * Base for singletons. GetInstance creates T on first use with Activator.CreateInstance, under a
 * double-checked lock. The static field is separate for each T, so every subclass type has its own
 * instance. Initialize skips OnInitialize when m_bIsInit is already true. Dispose runs OnDispose
 * once and clears the static instance. The finalizer path skips OnDispose but still clears it.
 */
using System;
using UnityEngine;

/// <summary>
/// 核心单件实例
/// </summary>
public class TInstance<T> : IDisposable where T : class
{
	protected static T	        g_pInstance     = null;
	protected bool              m_bIsInit       = false;
	protected bool              m_bIsDisposed   = false;

	public TInstance()
	{
		m_bIsDisposed   = false;
		m_bIsInit       = false;
	}

	/// <summary>
	/// 返回唯一实例化
	/// </summary>
	protected static readonly object g_pInstanceLock = new object();

	public static T GetInstance
	{
		get
		{
			if (TInstance<T>.g_pInstance == null)
			{
				lock (TInstance<T>.g_pInstanceLock)
				{
					if (TInstance<T>.g_pInstance == null)
					{
						// Activator.CreateInstance<T> needs a public parameterless constructor and
						// throws MissingMethodException otherwise.
						TInstance<T>.g_pInstance = (T)Activator.CreateInstance<T>();
					}
				}
			}
            return TInstance<T>.g_pInstance;
		}
	}
    /// <summary>
    /// Only checks; unlike GetInstance it never creates one.
    /// </summary>
    public static bool HasInstance { get { return TInstance<T>.g_pInstance == null ? false : true; } }

	/// <summary>
	///返回是是否已经初始化
	/// </summary>
	public bool IsInit { get { return m_bIsInit; } }


	/// <summary>
	/// 构析函数
	/// </summary>
	~TInstance()
	{
        Dispose(false);
    }

	/// <summary>
	/// 初始化
	/// </summary>
	public void Initialize()
	{
		if (true == m_bIsInit) 
        	return;

		OnInitialize();
	}

	protected virtual void OnInitialize() 
	{ }

	/// <summary>
	/// 清理资源
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
        GC.SuppressFinalize(this);
	}

	private void Dispose(bool bIsDisposing)
	{
        if (m_bIsDisposed) 
    		return;

		if (bIsDisposing)
		{
			OnDispose();
		}

		// Clears the static instance whichever object is being disposed, so the next GetInstance
		// builds a fresh T.
		TInstance<T>.g_pInstance  = null;
		m_bIsDisposed   = true;
	}

	protected virtual void OnDispose()
	{ }
}
