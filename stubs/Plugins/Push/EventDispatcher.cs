// Stand-in for the UnionAssets.FLE event system of the Android/iOS native plug-ins: EventDispatcher,
// listeners by event name, with or without the event.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {
	public class EventDispatcher : MonoBehaviour {
		readonly Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();
		readonly Dictionary<string, List<Action<CEvent>>> dataListeners = new Dictionary<string, List<Action<CEvent>>>();

		public void addEventListener(string eventName, Action handler) {
			Listeners(listeners, eventName).Add(handler);
		}

		public void addEventListener(string eventName, Action<CEvent> handler) {
			Listeners(dataListeners, eventName).Add(handler);
		}

		public void removeEventListener(string eventName, Action handler) {
			Listeners(listeners, eventName).Remove(handler);
		}

		public void removeEventListener(string eventName, Action<CEvent> handler) {
			Listeners(dataListeners, eventName).Remove(handler);
		}

		// Calls the listeners of eventName as they were when the event was dispatched.
		internal void dispatch(string eventName, object data = null) {
			foreach (Action handler in Listeners(listeners, eventName).ToArray()) {
				handler();
			}
			CEvent e = new CEvent(data);
			foreach (Action<CEvent> handler in Listeners(dataListeners, eventName).ToArray()) {
				handler(e);
			}
		}

		static List<T> Listeners<T>(Dictionary<string, List<T>> byName, string eventName) {
			List<T> list;
			if (!byName.TryGetValue(eventName, out list)) {
				list = new List<T>();
				byName[eventName] = list;
			}
			return list;
		}
	}
}
