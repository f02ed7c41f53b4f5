/*
 * Static publish/subscribe registry that maps each GameEvent to a multicast Handler delegate;
 * trigger calls every subscriber in turn and does nothing for an event with none.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EventManager {
	public delegate void Handler();
	static Dictionary<GameEvent, Handler> events = new Dictionary<GameEvent, Handler>();

	public static void subscribe(GameEvent eventName, Handler handler) {
		if (events.ContainsKey(eventName)) {
			events[eventName] += handler;
		} else {
			events.Add(eventName, handler);
		}
	}

	public static void unsubscribe(GameEvent eventName, Handler handler) {
		if (events.ContainsKey(eventName)) {
			events[eventName] -= handler;
			// Removing the key once the last handler is gone keeps trigger from invoking a null
			// delegate.
			if (events[eventName] == null) events.Remove(eventName);
		}
	}

	public static void trigger(GameEvent eventName) {
		if (events.ContainsKey(eventName)) {
			events[eventName]();
		}
	}
}
