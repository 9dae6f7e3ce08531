// Stand-in for the StrangeIoC signal and injection plug-in: signals whose listeners are added, removed and dispatched, and the [Inject] mark.
using System;
using System.Collections.Generic;

/// <summary>Marks a property that the injection context fills (see ZenmeNia.CocoRoot).</summary>
[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
}

namespace strange.extensions.signal.impl
{
	/// <summary>Listeners are called in the order they were added; one may add or remove listeners while it is called.</summary>
	public class Signal
	{
		readonly List<Action> m_Listeners = new List<Action>();

		public void AddListener(Action callback) { m_Listeners.Add(callback); }

		public void RemoveListener(Action callback) { m_Listeners.Remove(callback); }

		public void Dispatch()
		{
			foreach (Action listener in m_Listeners.ToArray())
				listener();
		}
	}

	public class Signal<T>
	{
		readonly List<Action<T>> m_Listeners = new List<Action<T>>();

		public void AddListener(Action<T> callback) { m_Listeners.Add(callback); }

		public void RemoveListener(Action<T> callback) { m_Listeners.Remove(callback); }

		public void Dispatch(T type1)
		{
			foreach (Action<T> listener in m_Listeners.ToArray())
				listener(type1);
		}
	}

	public class Signal<T, U>
	{
		readonly List<Action<T, U>> m_Listeners = new List<Action<T, U>>();

		public void AddListener(Action<T, U> callback) { m_Listeners.Add(callback); }

		public void RemoveListener(Action<T, U> callback) { m_Listeners.Remove(callback); }

		public void Dispatch(T type1, U type2)
		{
			foreach (Action<T, U> listener in m_Listeners.ToArray())
				listener(type1, type2);
		}
	}
}
