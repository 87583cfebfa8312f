using System;
using System.Collections.Generic;

namespace DorreNix.Lib.Prism
{
	public interface IEventAggregator
	{
		TEvent GetEvent<TEvent> () where TEvent : EventBase, new();
	}

	/// <summary>
	/// One event object per event type; publishers and subscribers meet through it.
	/// </summary>
	public class EventAggregator : IEventAggregator
	{
		readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase> ();

		public TEvent GetEvent<TEvent> () where TEvent : EventBase, new()
		{
			EventBase e;
			if (!events.TryGetValue (typeof (TEvent), out e))
				events [typeof (TEvent)] = e = new TEvent ();
			return (TEvent)e;
		}
	}

	public abstract class EventBase
	{
	}

	/// <summary>
	/// Calls each subscriber, in the order they subscribed, on the publisher's thread.
	/// </summary>
	public class CompositePresentationEvent<TPayload> : EventBase
	{
		readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>> ();

		public void Subscribe (Action<TPayload> action)
		{
			subscribers.Add (action);
		}

		public void Unsubscribe (Action<TPayload> action)
		{
			subscribers.Remove (action);
		}

		public void Publish (TPayload payload)
		{
			foreach (Action<TPayload> action in subscribers.ToArray ())
				action (payload);
		}
	}
}
