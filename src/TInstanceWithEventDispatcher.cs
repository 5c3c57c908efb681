/*
 * Generic base class that gives each type T one lazily created shared instance, plus name-keyed
 * listener lists handled the same way as TEventDispatcher. GetInstance creates T through Activator
 * on first access. HasInstance tests for an instance without creating one. Dispose runs OnDispose,
 * which releases the listeners, then clears the shared slot, so the next GetInstance builds a new
 * object.
 */
using System.Collections.Generic;
using System;
using System.Security.Cryptography;


//系統自己管理的 SD class,由系統管理自動產生的物件,不須自己管理
public class TInstanceWithEventDispatcher<T> : IDisposable where T : class {
    /// <summary>
    /// Static fields are separate for each closed generic type, so
    /// TInstanceWithEventDispatcher&lt;HeroService&gt; and
    /// TInstanceWithEventDispatcher&lt;PackService&gt; each hold their own instance.
    /// </summary>
    protected static T g_pInstance;

    protected bool m_bIsDisposed;
    protected bool m_bIsInit;

    protected Dictionary<string,List<Action<TEvent>>> m_pDictionary=new Dictionary<string,List<Action<TEvent>>>();

    public TInstanceWithEventDispatcher() {
        m_bIsInit=false;
    }

    protected static readonly object g_pInstanceLock=new object();
    /// <summary>
    /// Double-checked locking: the outer test skips the lock once an instance exists, and the inner
    /// test stops two threads that both passed the outer test from each creating one.
    /// Activator.CreateInstance&lt;T&gt; needs a public parameterless constructor and throws
    /// MissingMethodException without one.
    /// </summary>
    public static T GetInstance {
        get {
            if(TInstanceWithEventDispatcher<T>.g_pInstance==null) {
                lock(TInstanceWithEventDispatcher<T>.g_pInstanceLock) {
                    if(TInstanceWithEventDispatcher<T>.g_pInstance==null) {
                        TInstanceWithEventDispatcher<T>.g_pInstance=Activator.CreateInstance<T>();
                    }
                }
            }
            return TInstanceWithEventDispatcher<T>.g_pInstance;
        }
    }

    /// <summary>
    /// Unlike GetInstance this never creates an instance, which is why UpdateHeroEnergeManager
    /// polls it before touching HeroService.
    /// </summary>
    public static bool HasInstance {
        get {
            return TInstanceWithEventDispatcher<T>.g_pInstance==null ? false:true;
        }
    }

    public bool IsInit {
        get {
            return m_bIsInit;
        }
    }

    public void Initialize() {
        if(m_bIsInit)
            return;

        // OnInitialize is the hook subclasses override; this wrapper skips it once m_bIsInit is
        // true.
        OnInitialize();
    }

    protected virtual void OnInitialize() {
    }

    #region IDisposable Members
    // Implement IDisposable.
    // 不要把以下的叫 Initialize()
    public void Dispose() {
        Dispose(true);

        // This object will be cleaned up by the Dispose method.
        // Therefore, you should call GC.SupressFinalize to
        // take this object off the finalization queue
        // and prevent finalization code for this object
        // from executing a second time.
        GC.SuppressFinalize(this);
    }

    #endregion


    // 不要把以下的叫 Dispose()
    private void Dispose(bool bIsDisposing) {
        // Check to see if Dispose has already been called.
        if(m_bIsDisposed) {
            // A second Dispose call stops here, so OnDispose and the clearing of the shared slot
            // run at most once per object.
            return;
        }

        // If disposing equals true, dispose all managed
        // and unmanaged resources.
        if(bIsDisposing) {
            // Dispose managed resources.
            OnDispose();
        }

        // Note disposing has been done.
        TInstanceWithEventDispatcher<T>.g_pInstance=null;
        // g_pInstance is cleared even if this object is not the one currently stored there.
        m_bIsDisposed=true;
    }

    /// <summary>
    /// Leaves m_pDictionary null. After this, Add, Remove and Dispatch calls on the same object
    /// throw NullReferenceException, since they dereference the dictionary without a check.
    /// </summary>
    protected virtual void OnDispose() {
        if(m_pDictionary!=null) {
            RemoveALLEventListener();
            m_pDictionary=null;
        }
    }


    public void AddEventListener(string strEventName,Action<TEvent> hAction) {
        if(!m_pDictionary.ContainsKey(strEventName)) {
            m_pDictionary.Add(strEventName,new List<Action<TEvent>>());
        }
        List<Action<TEvent>> pActionList=m_pDictionary[strEventName];
        if(pActionList.IndexOf(hAction)==-1) {
            pActionList.Add(hAction);
        }
    }

    public void RemoveEventListener(string strEventName,Action<TEvent> hAction) {
        if(!m_pDictionary.ContainsKey(strEventName)) {
            return;
        }
        List<Action<TEvent>> pActionList=m_pDictionary[strEventName];
        if(pActionList.IndexOf(hAction)!=-1) {
            pActionList.Remove(hAction);
        }
    }

    public void RemoveEventListener(string strEventName) {
        if(!m_pDictionary.ContainsKey(strEventName)) {
            return;
        }

        List<Action<TEvent>> pActionList=m_pDictionary[strEventName];
        pActionList.RemoveRange(0,pActionList.Count);
    }

    /// <summary>
    /// Matches TEventDispatcher.removeAllEventListeners: it removes handlers whose delegate Target
    /// is the given object, with i-- compensating for the shift after each Remove.
    /// </summary>
    public void RemoveALLEventListener(object pListenerTarget) {
        foreach(string strEventName in m_pDictionary.Keys) {
            List<Action<TEvent>> pActionList=m_pDictionary[strEventName];
            for(int i=0;i<pActionList.Count;i++) {
                Action<TEvent> hAction=pActionList[i];
                if(hAction.Target==pListenerTarget) {
                    pActionList.Remove(hAction);
                    i--;
                }
            }
        }
    }

    protected void RemoveALLEventListener() {
        foreach(string strEventName in m_pDictionary.Keys) {
            List<Action<TEvent>> pActionList = m_pDictionary[strEventName];
            pActionList.RemoveRange(0,pActionList.Count);
        }
        // Clears the existing map instead of replacing it, so the dictionary object stays the
        // same.
        m_pDictionary.Clear();
    }

    public void DispatchEvent(TEvent pTEvent) {
        string strEventName=pTEvent.name;
        if(!m_pDictionary.ContainsKey(strEventName)) {
            return;
        }
        List<Action<TEvent>> pActionList=m_pDictionary[strEventName];
        // The listeners are called from a snapshot, so registration changes made by a handler take
        // effect from the next dispatch.
        List<Action<TEvent>> pActionListCopy= new List<Action<TEvent>>();
        pActionList.ForEach(delegate(Action<TEvent> pAction) {
            pActionListCopy.Add(pAction);
        });
        int n=pActionListCopy.Count;
        for(int i=0;i<n;i++) {
            pActionListCopy[i].Invoke(pTEvent);
        }
    }
    /// <summary>
    /// Unlike TEventDispatcher, the target argument is stored on the event. transDex is never set
    /// here, so listeners always receive 0.
    /// </summary>
    public void DispatchEvent(object pTarget ,string strEventName,object pData) {
        TEvent pTEvent=new TEvent();
        pTEvent.name=strEventName;
        pTEvent.target=pTarget;
        pTEvent.data=pData;
        DispatchEvent(pTEvent);
    }

    public void DispatchEvent(string strEventName,object pData) {
        DispatchEvent(this, strEventName, pData);
    }

    public void DispatchEvent(string strEventName) {
        DispatchEvent(this,strEventName,null);
    }
}
