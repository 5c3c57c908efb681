/*
 * Each dispatcher instance keeps its own map from event name to an ordered listener list. Adding a
 * handler that is already in the list is ignored. Dispatch calls a copy of the list in
 * registration order, so handlers that add or remove listeners during a dispatch only affect later
 * dispatches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TEventDispatcher {

    /// <summary>
    /// A key stays in the map after its list is emptied; only the protected removeAllEventListeners
    /// replaces the whole map.
    /// </summary>
    private Dictionary<string,List<Action<TEvent>>> _dic=new Dictionary<string,List<Action<TEvent>>>();


    public TEventDispatcher () {
    }

    public void addEventListener(string eventName,Action<TEvent> handler) {
        if(!_dic.ContainsKey(eventName)) {
            _dic[eventName]=new List<Action<TEvent>>();
        }
        List<Action<TEvent>> list=_dic[eventName];
        if(list.IndexOf(handler)==-1) list.Add(handler);
    }

    public void removeEventListener(string eventName,Action<TEvent> handler) {
        if(!_dic.ContainsKey(eventName)) {
            return;
        }
        List<Action<TEvent>> list=_dic[eventName];
        if(list.IndexOf(handler)!=-1) list.Remove(handler);
    }

    public void removeEventListener(string eventName) {
        if(!_dic.ContainsKey(eventName)) {
            return;
        }

        List<Action<TEvent>> list=_dic[eventName];
        list.RemoveRange(0,list.Count);
    }

    /// <summary>
    /// Removes each delegate whose Target is the given object, which means instance-method handlers
    /// bound to that object. Static-method handlers have a null Target, so passing null removes
    /// them. The i-- after Remove keeps the index on the element that shifted into the freed slot.
    /// </summary>
    public void removeAllEventListeners(object listenerTarget) {
        foreach(string s in _dic.Keys) {
            List<Action<TEvent>> list=_dic[s];
            for(int i=0;i<list.Count;i++) {
                Action<TEvent> a=list[i];
                if(a.Target==listenerTarget) {
                    list.Remove(a);
                    i--;
                }
            }
        }

    }

    protected void removeAllEventListeners() {
        foreach(string s in _dic.Keys) {
            List<Action<TEvent>> list=_dic[s];
            list.RemoveRange(0,list.Count);
        }
        _dic=new Dictionary<string,List<Action<TEvent>>>();
    }

    public void dispatchEvent(TEvent e) {
        string key=e.name;
        if(!_dic.ContainsKey(key)) {
            return;
        }
        List<Action<TEvent>> list=_dic[key];
        // The snapshot is what allows a handler to remove itself, or others, during dispatch
        // without breaking the loop.
        List<Action<TEvent>> listCopy=new List<Action<TEvent>>();
        list.ForEach(delegate(Action<TEvent> p) {
            listCopy.Add(p);
        });
        int n=listCopy.Count;
        for(int i=0;i<n;i++) {
            listCopy[i].Invoke(e);
        }
    }

    public void dispatchEvent(object target,string eventName,object data,uint transDex=0) {
        TEvent e=new TEvent();
        e.name=eventName;
        // Listeners always see this dispatcher as e.target, whatever is passed as target.
        e.target=this;
        e.data=data;
        e.transDex=transDex;
        dispatchEvent(e);
    }

    public void dispatchEvent(string eventName,object data,uint transDex=0) {
        dispatchEvent(this,eventName,data,transDex);
    }

    public void dispatchEvent(string eventName) {
        dispatchEvent(this,eventName,null,0);
    }



}
