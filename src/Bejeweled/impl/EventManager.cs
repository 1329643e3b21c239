/*
 * Delivers each sent event to the handlers registered for its type, in the order they were
 * registered. Lookup uses typeof(T), the static type argument, so an event sent as a base type
 * reaches only that type's listeners.
 */
using System;
using System.Collections.Generic;

namespace Bejeweled.impl
{
	// The event bus: delivers each event to the listeners registered for its type.
	public class EventManager : IEventManager
	{
		private readonly Dictionary<Type, List<Delegate>> Listeners = new Dictionary<Type, List<Delegate>>();

		public void RegisterListenerForEvent<T>(Action<T> handler)
		{
			List<Delegate> handlers;
			if (!Listeners.TryGetValue(typeof(T), out handlers)) {
				handlers = new List<Delegate>();
				Listeners[typeof(T)] = handlers;
			}
			handlers.Add(handler);
		}

		public void UnregisterListenerForEvent<T>(Action<T> handler)
		{
			List<Delegate> handlers;
			if (Listeners.TryGetValue(typeof(T), out handlers)) {
				handlers.Remove(handler);
			}
		}

		public void SendEvent<T>(T param)
		{
			List<Delegate> handlers;
			if (!Listeners.TryGetValue(typeof(T), out handlers)) {
				return;
			}
			// A copy is walked, so a handler that registers or unregisters during delivery does
			// not break the loop; the change counts from the next send.
			foreach (Delegate handler in handlers.ToArray()) {
				((Action<T>)handler)(param);
			}
		}

		public void SendEvent<T>()
		{
			// T needs a public parameterless constructor or must be a value type.
			SendEvent<T>((T)Activator.CreateInstance(typeof(T)));
		}
	}
}
