/*
 * Payload passed to listeners: the event name used for lookup, a source object, optional data, and
 * a transDex number that TEventDispatcher copies through.
 */
using UnityEngine;

public class TEvent {
    public string name;
    public object target;
    public object data;
    public uint transDex;

    public TEvent() {

    }

    public TEvent(object target,string eventName,object data = null) {
        this.target=target;
        this.name=eventName;
        this.data=data;
    }
}
